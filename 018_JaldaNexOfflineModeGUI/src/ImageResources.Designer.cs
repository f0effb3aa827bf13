using System.Drawing;

namespace JaldaNex.OfflineMode.GUI
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class ImageResources {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal ImageResources() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldaNex.OfflineMode.GUI.ImageResources", typeof(ImageResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static Bitmap AddFolder {
			get {
				object obj = ResourceManager.GetObject("AddFolder", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap AddSource {
			get {
				object obj = ResourceManager.GetObject("AddSource", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap AND {
			get {
				object obj = ResourceManager.GetObject("AND", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap AND_OR {
			get {
				object obj = ResourceManager.GetObject("AND_OR", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap AsciiFile {
			get {
				object obj = ResourceManager.GetObject("AsciiFile", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap BestFitAllColumns {
			get {
				object obj = ResourceManager.GetObject("BestFitAllColumns", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap BlfFile {
			get {
				object obj = ResourceManager.GetObject("BlfFile", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap CondContinuous {
			get {
				object obj = ResourceManager.GetObject("CondContinuous", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap CondDiscret {
			get {
				object obj = ResourceManager.GetObject("CondDiscret", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap CondGroup {
			get {
				object obj = ResourceManager.GetObject("CondGroup", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Configuration {
			get {
				object obj = ResourceManager.GetObject("Configuration", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Icon ConfigurationIco {
			get {
				object obj = ResourceManager.GetObject("ConfigurationIco", resourceCulture);
				return ((Icon)(obj));
			}
		}
		
		internal static Bitmap Delete {
			get {
				object obj = ResourceManager.GetObject("Delete", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap DeleteAllChannelMapping {
			get {
				object obj = ResourceManager.GetObject("DeleteAllChannelMapping", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap DeleteAllSources {
			get {
				object obj = ResourceManager.GetObject("DeleteAllSources", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap DeleteChannelMapping {
			get {
				object obj = ResourceManager.GetObject("DeleteChannelMapping", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap DeleteSource {
			get {
				object obj = ResourceManager.GetObject("DeleteSource", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Empty {
			get {
				object obj = ResourceManager.GetObject("Empty", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Export {
			get {
				object obj = ResourceManager.GetObject("Export", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap File {
			get {
				object obj = ResourceManager.GetObject("File", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap FolderOpen {
			get {
				object obj = ResourceManager.GetObject("FolderOpen", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Group {
			get {
				object obj = ResourceManager.GetObject("Group", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap ImageFolder {
			get {
				object obj = ResourceManager.GetObject("ImageFolder", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Import {
			get {
				object obj = ResourceManager.GetObject("Import", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap InvalidSource {
			get {
				object obj = ResourceManager.GetObject("InvalidSource", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Mf4File {
			get {
				object obj = ResourceManager.GetObject("Mf4File", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap OfflineMode {
			get {
				object obj = ResourceManager.GetObject("OfflineMode", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap OfflineMode32 {
			get {
				object obj = ResourceManager.GetObject("OfflineMode32", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Icon OfflineModeIco {
			get {
				object obj = ResourceManager.GetObject("OfflineModeIco", resourceCulture);
				return ((Icon)(obj));
			}
		}
		
		internal static Bitmap OfflineSource {
			get {
				object obj = ResourceManager.GetObject("OfflineSource", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap OR {
			get {
				object obj = ResourceManager.GetObject("OR", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap ReplaceSource {
			get {
				object obj = ResourceManager.GetObject("ReplaceSource", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap Validation {
			get {
				object obj = ResourceManager.GetObject("Validation", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
		
		internal static Bitmap VideoFile {
			get {
				object obj = ResourceManager.GetObject("VideoFile", resourceCulture);
				return ((Bitmap)(obj));
			}
		}
	}
}
