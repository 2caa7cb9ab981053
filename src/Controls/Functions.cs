using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalviVex.Languish;

namespace ZalviVex.Controls
{
    public static class Functions
    {
        /// <summary>
        /// Gives "" for a null value or the text "null" that the server sends for an empty field.
        /// </summary>
        public static string StringNullRemover(string text)
        {
            if (string.IsNullOrEmpty(text) || text == "null")
                return "";
            return text;
        }

        /// <summary>
        /// Turns the server's encoded text (HTML entities, &lt;br&gt; line breaks) into plain text.
        /// </summary>
        public static string DecodeString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            return WebUtility.HtmlDecode(text).Replace("<br>", "\n").Replace("<br />", "\n");
        }

        /// <summary>
        /// The first length characters of the text, with "..." when it was longer.
        /// </summary>
        public static string SubStringCutOf(string text, int length)
        {
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(0, length) + "...";
        }

        /// <summary>
        /// Downloads the user's chat contacts; returns the raw response on success, or the error label.
        /// </summary>
        public static async Task<string> GetChatContacts(string userId, string session)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", userId),
                        new KeyValuePair<string, string>("s", session),
                    });
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_chat_contacts", formContent);
                    response.EnsureSuccessStatusCode();
                    var content = await response.Content.ReadAsStringAsync();
                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    return json["api_status"].ToString() == "200" ? content : AppResources.Label_Error;
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return AppResources.Label_Error;
            }
        }
    }
}
