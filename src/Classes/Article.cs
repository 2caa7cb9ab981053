/*
 * Holds one article's text fields and background image as a bindable model. Each setter returns
 * early on an equal value; otherwise it stores the new value and calls OnPropertyChanged with the
 * property's name, which raises PropertyChanged for any subscriber, such as a Xamarin.Forms
 * binding. Time, Views and Likes are kept as strings, so they are shown as given and never parsed.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace ZalviVex.Classes
{
	public class Article : INotifyPropertyChanged
	{
		private string _title;
		public string Title
		{
			get { return _title; }
			set
			{
				// string.Equals treats two nulls as equal and compares content, so assigning the
				// same text again returns before any event is raised.
				if (string.Equals(_title, value))
					return;

				_title = value;
				OnPropertyChanged("Title");
			}
		}

		private string _subtitle;
		public string Subtitle
		{
			get { return _subtitle; }
			set
			{
				if (string.Equals(_subtitle, value))
					return;

				_subtitle = value;
				OnPropertyChanged("Subtitle");
			}
		}
		private string _url;
		public string Url
		{
			get { return _url; }
			set
			{
				if (string.Equals(_url, value))
					return;

				_url = value;
				OnPropertyChanged("Url");
			}
		}
		private string _section;
		public string Section
		{
			get { return _section; }
			set
			{
				if (string.Equals(_section, value))
					return;

				_section = value;
				OnPropertyChanged("Section");
			}
		}
		private string _author;
		public string Author
		{
			get { return _author; }
			set
			{
				if (string.Equals(_author, value))
					return;

				_author = value;
				OnPropertyChanged("Author");
			}
		}
		private ImageSource _backgroundImage;
		public ImageSource BackgroundImage
		{
			get { return _backgroundImage; }
			set
			{
				// This uses object.Equals: two nulls are equal, and otherwise the stored image's
				// own Equals decides.
				if (Equals(_backgroundImage, value))
					return;

				_backgroundImage = value;
				OnPropertyChanged("BackgroundImage");
			}
		}
		private string _time;
		public string Time
		{
			get { return _time; }
			set
			{
				if (string.Equals(_time, value))
					return;

				_time = value;
				OnPropertyChanged("Time");
			}
		}
		private string _views;
		public string Views
		{
			get { return _views; }
			set
			{
				if (string.Equals(_views, value))
					return;

				_views = value;
				OnPropertyChanged("Views");
			}
		}
		private string _likes;
		public string Likes
		{
			get { return _likes; }
			set
			{
				if (string.Equals(_likes, value))
					return;

				_likes = value;
				OnPropertyChanged("Likes");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a call on null.
			var handler = PropertyChanged;
			if (handler == null) return;
			handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
