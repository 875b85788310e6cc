namespace Zalrilia.Apis.QuoteDataOperate.Properties {
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx, embedded as Zalrilia.Apis.QuoteDataOperate.Properties.Resources.resources.
	/// </summary>
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Zalrilia.Apis.QuoteDataOperate.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>Grid background image (a blank placeholder).</summary>
		internal static System.Drawing.Bitmap bg {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bg", resourceCulture); }
		}
	}
}
