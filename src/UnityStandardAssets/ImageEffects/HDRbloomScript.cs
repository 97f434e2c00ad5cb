/*
 * Selects whether HDR bloom is used and how bloom combines with the screen.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    } 

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
