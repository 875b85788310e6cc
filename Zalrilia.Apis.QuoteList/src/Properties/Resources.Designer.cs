namespace Zalrilia.Apis.QuoteList.Properties {
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx, embedded as Zalrilia.Apis.QuoteList.Properties.Resources.resources.
	/// </summary>
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Zalrilia.Apis.QuoteList.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>Caption of a quote list showing one category; {0} is the category title.</summary>
		internal static string QuoteListFormText {
			get { return ResourceManager.GetString("QuoteListFormText", resourceCulture); }
		}

		internal static string QuoteListFormTextNormal {
			get { return ResourceManager.GetString("QuoteListFormTextNormal", resourceCulture); }
		}
	}
}
