/*
 * XAML markup extension that looks a key up in the AppResources table in a chosen culture.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalviVex.Dependencies;

namespace ZalviVex.Languish
{
    /// <summary>
    /// {languish:Translate Key}: the AppResources text of the key in the phone's language.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";
            var locale = DependencyService.Get<ILocale>();
            // When no ILocale service is registered, the current UI culture is used; otherwise the
            // value of GetCurrent is read as a culture name.
            var culture = locale == null ? CultureInfo.CurrentUICulture : new CultureInfo(locale.GetCurrent());
            // A key with no entry shows as the key itself rather than blank.
            return AppResources.ResourceManager.GetString(Text, culture) ?? Text;
        }
    }
}
