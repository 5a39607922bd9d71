namespace VELVITRA
{
    // Codes of the Playback form's bit fields; each value is the field code (and the list index of its combo box).

    /// <summary>AMPA_SPK_GAIN_MAX codes, lowest output full scale (2.98 V) first.</summary>
    public enum Enum_AMPA_SPK_GAIN_MIN
    {
        AMPA_SPK_CLIP_n9P54dBFS = 0,
        AMPA_SPK_CLIP_n8P54dBFS = 1,
        AMPA_SPK_CLIP_n7P54dBFS = 2,
        AMPA_SPK_CLIP_n6P54dBFS = 3,
        AMPA_SPK_CLIP_n5P51dBFS = 4,
        AMPA_SPK_CLIP_n4P54dBFS = 5,
        AMPA_SPK_CLIP_n3P54dBFS = 6,
        AMPA_SPK_CLIP_n2P53dBFS = 7,
        AMPA_SPK_CLIP_n1P54dBFS = 8,
        AMPA_SPK_CLIP_n0P54dBFS = 9,
        AMPA_SPK_CLIP_0dBFS = 10,
        AMPA_SPK_CLIP_1dBFS = 11,
        AMPA_SPK_CLIP_2dBFS = 12,
        AMPA_SPK_CLIP_3dBFS = 13,
        AMPA_SPK_CLIP_4dBFS = 14,
        AMPA_SPK_CLIP_5dBFS = 15,
        AMPA_SPK_CLIP_6dBFS = 16,
        AMPA_SPK_CLIP_7dBFS = 17,
        AMPA_SPK_CLIP_8dBFS = 18,
        AMPA_SPK_CLIP_8P52dBFS = 19,
        AMPA_SPK_CLIP_10dBFS = 20,
        AMPA_SPK_CLIP_11dBFS = 21
    }

    /// <summary>TONE_CONFIG codes, in the order of the tone configuration list.</summary>
    public enum Enum_TONE_CONFIG
    {
        TONE_CONFIG_CUSTOM_DC_LEVEL = 0,
        TONE_CONFIG_OFFSET_TONE_DC_0_CODE = 1,
        TONE_CONFIG_OFFSET_TONE_DC_POSITIVE_FULLSCALE_DIV2 = 2,
        TONE_CONFIG_OFFSET_TONE_DC_NEGATIVE_FULLSCALE_DIV2 = 3,
        TONE_CONFIG_SINGLE_TONE_1kHz = 4,
        TONE_CONFIG_SINGLE_TONE_FSby4 = 5,
        TONE_CONFIG_SINGLE_TONE_FSby6 = 6
    }

    /// <summary>TONE_AMPLITUDE codes: -6 dBFS, -4.8 dBFS, 0 dBFS.</summary>
    public enum Enum_TONE_AMPLITUDE
    {
        TONE_AMPLITUDE_0DBFS = 2
    }

    /// <summary>NG_MUTE_THRESH codes: 1 LSB at 0 up to 10 LSBs at 9.</summary>
    public enum Enum_MUTE_THRESH
    {
        MUTE_THRESH_10LSBS = 9
    }

    /// <summary>NG_UNMUTE_THRESH codes: 1 LSB at 0 up to 10 LSBs at 9.</summary>
    public enum Enum_UNMUTE_THRESH
    {
        UNMUTE_THRESH_10LSBS = 9
    }
}
