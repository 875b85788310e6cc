namespace Zalrilia.Diagnostics.Properties {
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx, embedded as Zalrilia.Diagnostics.Properties.Resources.resources.
	/// </summary>
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Zalrilia.Diagnostics.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static string CaptionEnvironment {
			get { return ResourceManager.GetString("CaptionEnvironment", resourceCulture); }
		}

		internal static string CaptionLog {
			get { return ResourceManager.GetString("CaptionLog", resourceCulture); }
		}

		internal static string CaptionOperateDescription {
			get { return ResourceManager.GetString("CaptionOperateDescription", resourceCulture); }
		}

		internal static string CaptionSendReport {
			get { return ResourceManager.GetString("CaptionSendReport", resourceCulture); }
		}

		internal static string CaptionTryContinue {
			get { return ResourceManager.GetString("CaptionTryContinue", resourceCulture); }
		}

		internal static string ClickHereTitle {
			get { return ResourceManager.GetString("ClickHereTitle", resourceCulture); }
		}

		internal static string LostDescrptionTitle {
			get { return ResourceManager.GetString("LostDescrptionTitle", resourceCulture); }
		}

		internal static string NeedCloseTitle {
			get { return ResourceManager.GetString("NeedCloseTitle", resourceCulture); }
		}

		internal static string ReportTitle {
			get { return ResourceManager.GetString("ReportTitle", resourceCulture); }
		}

		internal static string SendToUsTitle {
			get { return ResourceManager.GetString("SendToUsTitle", resourceCulture); }
		}

		internal static string ViewContentTitle {
			get { return ResourceManager.GetString("ViewContentTitle", resourceCulture); }
		}

		internal static System.Drawing.Bitmap bug {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bug", resourceCulture); }
		}

		internal static System.Drawing.Bitmap error {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("error", resourceCulture); }
		}
	}
}
