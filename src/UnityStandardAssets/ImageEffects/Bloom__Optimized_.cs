/*
 * Bloom blend and HDR mode options, each pinned to an explicit integer value.
 */
using UnityEngine;


namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode : int
    {
        Screen = 0,
        Add = 1,
    }

    public enum HDRBloomMode : int
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }

}
