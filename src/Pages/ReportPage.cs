/*
 * Reports a user from a screen of category buttons. Each button highlights itself, stores a
 * category word in send_data and enables the send button, and Other also shows a free-text field.
 * Sending puts the user id, category and escaped text into a GET request to the site's
 * app_api.php. The reply must arrive, be non-empty and hold a JSON "error" field reading false.
 * Any failure shows an alert and keeps the page open, and success closes it.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace ZalviVex.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReportPage : ContentPage
	{
		/// <summary>
		/// Last highlighted button, greyed again when another category is picked so only one stays
		/// coloured.
		/// </summary>
		Button previous;
		string _userid = "";
   		string send_data = "";
		public ReportPage(string userid)
		{
			_userid = userid;
			InitializeComponent();
		}

		/// <summary>
		/// Hides the free-text field, so Other_Clicked must show it again after this call.
		/// </summary>
		private void QuickSet(Button button)
		{
			if(previous != null)
			{
				previous.BackgroundColor = Color.FromHex("#E8E8E8");
			}
			button.BackgroundColor = Color.FromHex(Settings.MainColor);
			previous = button;

			FeedbackBtn.IsEnabled = true;
			OtherText.IsVisible = false;
			OtherBorder.IsVisible = false;
		}

		//Clicked events
		private void Harassment_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "harassment";
		}

		private void Suicide_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "suicide";

		}

		private void Pretending_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "pretending";

		}

		private void Inappropriate_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "inappropriate";

		}

		private void HateSpeech_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "hate";
		}

		private void Sales_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "sales";

		}

		private void Other_Clicked(object sender, EventArgs e)
		{
			QuickSet(sender as Button);
			send_data = "other";
			OtherText.IsVisible = true;
			OtherBorder.IsVisible = true;
		}

    	private async void SendFeedback_Clicked(object sender, EventArgs e)
		{
    		using (var client = new HttpClient())
    		{
    			// Text typed under Other is dropped once another category hides the field.
    			var other_text = OtherText.IsVisible ? OtherText.Text : "";
    			var url = string.Format(Settings.Website + "/app_api.php?application=phone&type=report&report_user={0}&report_type={1}&other_text={2}",_userid, send_data, Uri.EscapeDataString(other_text ?? ""));

    			string content;
    			// No connection or a failed HTTP status is shown like the other failures, and the
    			// screen stays open.
    			try{
    				var response = await client.GetAsync(url);
    				response.EnsureSuccessStatusCode ();
    				content = await response.Content.ReadAsStringAsync();
    			}catch {
    				await DisplayAlert("error", "connection error", "OK");
    				return;
    			}

                if(content == "") { 
    				await DisplayAlert("error", "empty error", "OK"); 
    				return;
    			}
    			else{
    				try{
    	                var json = JsonConvert.DeserializeObject<Dictionary<String, Object>>(content);
    	                // Upper-casing lets "false" and "False" both pass. A missing "error" or
    	                // "message" key throws and shows the json error alert.
    	                if(json["error"].ToString().ToUpper() != "FALSE") {
    	                    await DisplayAlert("error", json["message"].ToString(), "OK");
    	                    return;
    	                }
    		            
			        }catch {
				        await DisplayAlert("error", "json error", "OK");
				        return;
			        }
    			}
			}

			// Reached only after every check above has passed.
			await Navigation.PopAsync();
		}
	}
}
