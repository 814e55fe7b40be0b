/*
 * Builds localized web addresses from the configured application language. HomePage selects a path
 * segment from the language name, and Support selects a regional host from the language code.
 * Forum leaves the choice to the product helper.
 */
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
  /// <summary>
  /// Share all home page url
  /// </summary>
  public static class Url
  {
    public static string HomePage
    {
      get
      {
        switch (AppConfig.AppLanguage)
        {

          case "ChineseTraditional":
          case "Czech":
					case "Danish":
					case "Dutch":
					case "Finnish":
					case "French":
					case "German":
          case "Hungarian":
          case "Italian":
          case "Japanese":
					case "Norwegian":
					case "Polish":
					case "Spanish":
					case "Swedish":
          case "Turkish":
            // These languages use the path segment returned by Lang.GetLangCode.
            return string.Format("http://recorder-home.example/{0}/", Lang.GetLangCode(AppConfig.AppLanguage));

					// These languages use a fixed path segment rather than the result of
					// GetLangCode.
					case "ChineseSimplified":
						return "http://recorder-home.example/zh/";
					case "Portuguese":
					case "PortugueseBrazil":
						return "http://recorder-home.example/pt/";

					// Any language name not listed above gets the root page with no language
					// segment.
					default:
            return "http://recorder-home.example/";
        }
      }
    }

    public static string Support
    {
      get
      {
        var langCode = Lang.GetLangCode(AppConfig.AppLanguage);

        switch (langCode)
        {
          case "pt":
            return "http://www.vendor-br.example/support/";
          case "tr":
            return "http://www.vendor-tr.example/support/";
          case "en":
            return "http://www.vendor.example/support/";
          case "ja":
          // Both "ja" and "jp" lead to the same host.
          case "jp":
            return "http://www.vendor-jp.example/support/";
          case "hk":
            return "http://www.vendor-cn.example/support/";
          default:
            return string.Format("http://www.vendor-{0}.example/support/", langCode);
        }
      }
    }

    public static string Forum
    {
      get
      {
        return CommUtilities.CommProduct.FreeScreenRecorder.UrlForum(AppConfig.AppLanguage);
      }
    }
  }
}
