/*
 * Groups enums for screen corners, quality presets, texture sizes and color encodings in one
 * namespace.
 */
namespace mset
{
    public enum Corner
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public enum Quality
    {
        ultra,
        high,
        medium,
        low,
        custom,
    }

    /// <summary>
    /// Each value is the power-of-two exponent of its size: _16 = 4 because 2^4 = 16, and _1024 =
    /// 10.
    /// </summary>
    public enum TexSize
    {
        _16 = 4,
        _32 = 5,
        _64 = 6,
        _128 = 7,
        _256 = 8,
        _512 = 9,
        _1024 = 10,
    }

    public enum ColorModeLabel
    {
        LDR = 0,
        HDR = 1,
    }


    public enum ColorMode
    {
        RGB8 = 0,
        RGBM8 = 1,
        RGBE8 = 2,
    }
}
