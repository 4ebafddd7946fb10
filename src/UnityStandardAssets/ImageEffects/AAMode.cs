using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>
    /// The antialiasing modes supported by the Antialiasing script.
    /// </summary>
    public enum AAMode
    {
        /// <summary>
        /// Values are implicit 0 to 6, so reordering changes saved settings.
        /// </summary>
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA,
    }
}
