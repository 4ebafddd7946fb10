/*
 * Angle of the vector from one point to another via Atan2, in (-π, π]; e.g. (0,0) to (0,1) gives
 * π/2, or 90 degrees.
 */
using UnityEngine;

public class MathUtil
{

   public static float AngleBetweenPointsInDegrees( Vector2 __fromPt, Vector2 __toPt)
   {
       return (AngleBetweenPointsInRadians(__fromPt, __toPt) * (180/Mathf.PI));
   }

   public static float AngleBetweenPointsInRadians( Vector2 __fromPt, Vector2 __toPt )
   {
		float dX = __toPt.x - __fromPt.x;
		float dY = __toPt.y - __fromPt.y;

		return Mathf.Atan2(dY, dX);

   }
}
