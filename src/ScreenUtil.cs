/*
 * Diagonal pixels over dpi, e.g. 1920×1080 at 441 dpi is about 5 inches; conversion scales
 * linearly, so 10 from 5 to 10 inches gives 20.
 */
using UnityEngine;

public class ScreenUtil {

   public static float getScreenInches()
   {
       float inches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
       inches /= Screen.dpi;

       return inches;
   }

   public static float convertValueBetweenScreens(float __originInch, float __destInch, float __value )
   {
   		return  __value * __destInch / __originInch;
   }

}
