/*
 * Keeps one shared set of System.Drawing fonts, all in a single family picked from the application
 * language, for the rest of the program to read. The static constructor builds the set once and
 * subscribes to AppConfig.PropertyChanged, so a change of AppLanguage rebuilds it. UpdateFonts
 * asks GetFontFamily for the family, stops early when it matches the family last built, and
 * otherwise replaces every property through CreateFont. CreateFont falls back to the family of the
 * system caption font when the requested family cannot be built.
 */
using Zenvitor.OnlineRecorder.Utils;
using log4net;
using System;
using SystemFonts = System.Drawing.SystemFonts;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using FontStyle = System.Drawing.FontStyle;
using Font = System.Drawing.Font;
using System.Drawing;
using System.ComponentModel;

namespace Zenvitor.OnlineRecorder
{
    static class Fonts
    {
        /// <summary>
        /// Written to only by CreateFont, to warn when a requested font cannot be built.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(Fonts));

        /// <summary>
        /// Every property is reassigned together by UpdateFonts, so a reader who caches a Font
        /// keeps the old object after a language change.
        /// </summary>
        public static Font Font10 { get; private set; }

        public static Font Font11 { get; private set; }

        public static Font Font12 { get; private set; }

        public static Font Font12Bold { get; private set; }

        public static Font Font12Italic { get; private set; }

        public static Font Font12Underline { get; private set; }

        public static Font Font13 { get; private set; }

        public static Font Font13Bold { get; private set; }

        public static Font Font14 { get; private set; }

        public static Font Font14Italic { get; private set; }

        public static Font Font14Bold { get; private set; }

        public static Font Font15Bold { get; private set; }

        public static Font Font16 { get; private set; }

        public static Font Font16Bold { get; private set; }

        public static Font Font17Bold { get; private set; }

        public static Font Font18 { get; private set; }

        public static Font Font18Bold { get; private set; }

        public static Font Font20 { get; private set; }

        public static Font Font20Bold { get; private set; }

        public static Font Font22Bold { get; private set; }

        public static Font Font24 { get; private set; }

        public static Font Font24Bold { get; private set; }

        public static Font Font30 { get; private set; }

        public static Font Font32 { get; private set; }

        public static Font Font36 { get; private set; }

        public static Font FixedFont11 { get; private set; }

        public static Font FixedFont12 { get; private set; }

        public static Font FixedFont13 { get; private set; }

        /// <summary>
        /// Tries the requested family first. Any exception is logged with every argument and the
        /// exception message, and the same size, style and unit are then used with the caption
        /// font's family. The fallback call sits outside the try, so an exception there reaches the
        /// caller.
        /// </summary>
        public static Font CreateFont(string familyName, float size, FontStyle style, GraphicsUnit unit)
        {
            try
            {
                return new Font(familyName, size, style, unit);
            }
            catch (Exception ex)
            {
                log.WarnFormat("Failed to create font, {0}, {1}, {2}, {3}, {4}.", familyName, size, style.ToString(), unit.ToString(), ex.Message);
            }

            return new Font(SystemFonts.CaptionFont.FontFamily, size, style, unit);
        }

        /// <summary>
        /// Family last used to build the set. It starts empty so that the first UpdateFonts call
        /// always builds the fonts.
        /// </summary>
        static string curFontFamily = "";

        /// <summary>
        /// Runs on first use of any member, so the fonts exist before any caller reads them. They
        /// are built before the handler is attached.
        /// </summary>
        static Fonts()
        {
            UpdateFonts();

            AppConfig.PropertyChanged += OnAppConfigPropertyChanged;
        }

        /// <summary>
        /// Only AppLanguage triggers a rebuild. Every other property change is ignored.
        /// </summary>
        private static void OnAppConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AppLanguage")
            {
                UpdateFonts();
            }
        }

        private static void UpdateFonts()
        {
            var fontFamily = GetFontFamily();
            // Skips the rebuild when the new language maps to the same family. For example,
            // switching from ChineseSimplified to ChineseTraditional keeps Microsoft Yahei and
            // creates no new fonts.
            if (!string.IsNullOrEmpty(curFontFamily) && curFontFamily == fontFamily)
            {
                return;
            }
            // Recorded before the fonts are created, so the next call compares against this family
            // even if some CreateFont calls fell back to the caption family.
            curFontFamily = fontFamily;

            // Sizes are in points. In most cases the number in the property name is the pixel
            // height at 96 DPI: for Font12, 9 pt × 96 / 72 = 12 px, and 7.5 pt gives Font10.
            // Font22Bold at 16 pt comes to about 21.3 px.
            Font10 = CreateFont(fontFamily, 7.5f, FontStyle.Regular, GraphicsUnit.Point);
            Font11 = CreateFont(fontFamily, 8.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font12 = CreateFont(fontFamily, 9.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font12Bold = CreateFont(fontFamily, 9.0f, FontStyle.Bold, GraphicsUnit.Point);
            Font12Italic = CreateFont(fontFamily, 9.0f, FontStyle.Italic, GraphicsUnit.Point);
            Font12Underline = CreateFont(fontFamily, 9.0f, FontStyle.Underline, GraphicsUnit.Point);
            Font13 = CreateFont(fontFamily, 10.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font14 = CreateFont(fontFamily, 10.5f, FontStyle.Regular, GraphicsUnit.Point);
            Font14Italic = CreateFont(fontFamily, 10.5f, FontStyle.Italic, GraphicsUnit.Point);
            Font14Bold = CreateFont(fontFamily, 10.5f, FontStyle.Bold, GraphicsUnit.Point);
            Font15Bold = CreateFont(fontFamily, 11.25f, FontStyle.Bold, GraphicsUnit.Point);
            Font16 = CreateFont(fontFamily, 12.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font16Bold = CreateFont(fontFamily, 12.0f, FontStyle.Bold, GraphicsUnit.Point);
            Font17Bold = CreateFont(fontFamily, 12.75f, FontStyle.Bold, GraphicsUnit.Point);
            Font18 = CreateFont(fontFamily, 13.5f, FontStyle.Regular, GraphicsUnit.Point);
            Font18Bold = CreateFont(fontFamily, 13.5f, FontStyle.Bold, GraphicsUnit.Point);
            Font20 = CreateFont(fontFamily, 15.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font20Bold = CreateFont(fontFamily, 15.0f, FontStyle.Bold, GraphicsUnit.Point);
            Font22Bold = CreateFont(fontFamily, 16.0f, FontStyle.Bold, GraphicsUnit.Point);
            Font24 = CreateFont(fontFamily, 18.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font24Bold = CreateFont(fontFamily, 18.0f, FontStyle.Bold, GraphicsUnit.Point);
            Font30 = CreateFont(fontFamily, 22.5f, FontStyle.Regular, GraphicsUnit.Point);
            Font32 = CreateFont(fontFamily, 24.0f, FontStyle.Regular, GraphicsUnit.Point);
            Font36 = CreateFont(fontFamily, 27f, FontStyle.Regular, GraphicsUnit.Point);

            // These three take GraphicsUnit.Pixel, so 11 means 11 pixels rather than 11 points.
            FixedFont11 = CreateFont(fontFamily, 11, FontStyle.Regular, GraphicsUnit.Pixel);
            FixedFont12 = CreateFont(fontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);
            FixedFont13 = CreateFont(fontFamily, 13, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Maps AppConfig.AppLanguage to a family name. Any value not listed, including null,
        /// yields Arial.
        /// </summary>
        private static string GetFontFamily()
        {
            var lang = AppConfig.AppLanguage;
            switch (lang)
            {
                case "ChineseSimplified":
                case "ChineseTraditional":
                    return "Microsoft Yahei";

                case "Japanese":
                    return "Meiryo";
            }

            return "Arial";
        }
    }
}
