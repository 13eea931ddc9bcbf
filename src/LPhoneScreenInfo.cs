/*
 * Plain holder of screen size and density, plus shared currency and package-path constants.
 */
using UCommonModule;

public class LPhoneScreenInfo
{
    public int width;
    public int height;
    public int densityDpi;
    public float density;
}

public class Constants
{
    public const int COIN = 2;
    public const int DIAMOND = 1;
    public const string PKG_PATH = "com.dorteza.";
}
