/*
 * Converts list display settings to and from their stored integer form. ConvertSettingToInt casts
 * the enum value directly, while GetSettingFromInt looks the integer up among the four known
 * values.
 */
namespace Klient
{
    class DisplayingProductsSettings
    {
    private DisplayingProductsOnListSettings[] _displayingProductsOnListSettings = 
       new DisplayingProductsOnListSettings[]{
           DisplayingProductsOnListSettings.Symbol,
           DisplayingProductsOnListSettings.Name,
           DisplayingProductsOnListSettings.Symbol_Name,
           DisplayingProductsOnListSettings.Name_Symbol};

    public int ConvertSettingToInt(DisplayingProductsOnListSettings setting)
    {
        return (int)setting;
    }

    public DisplayingProductsOnListSettings GetSettingFromInt(int settingAsInt)
    {
        // Any integer that matches none of the four values, for example 99, falls back to Name.
        var wantedSetting = DisplayingProductsOnListSettings.Name;

        foreach (var setting in _displayingProductsOnListSettings)
        {
            if((int)setting == settingAsInt)
            {
                wantedSetting = setting;
                break;
            }
        }

        return wantedSetting;
    }
    }
}
