/*
 * Exposes four string pairs, each holding a name followed by the same name in lowercase with a
 * trailing period.
 */
namespace DevExpress.UserSkins
{
	public class ASRExplorer
	{
		public ASRExplorer()
		{
		}
		public string[] SkinInfo1
		{
			get
			{
				// Every read builds a new array, so a caller that changes its elements doesn't
				// change what later reads return.
				string[] array = new string[2];
				array[0] = "ASRExplorer";
				array[1] = "asrexplorer.";
				return array;
			}
		}
		public string[] SkinInfo2
		{
			get
			{
				string[] array = new string[2];
				array[0] = "MySkin_Seven1";
				array[1] = "myskin_seven1.";
				return array;
			}
		}
		public string[] SkinInfo3
		{
			get
			{
				string[] array = new string[2];
				array[0] = "MySkin_Office 2007 Silver1";
				array[1] = "myskin_office 2007 silver1.";
				return array;
			}
		}
		public string[] SkinInfo4
		{
			get
			{
				string[] array = new string[2];
				array[0] = "MySkin_Office 2007 Black1";
				array[1] = "myskin_office 2007 black1.";
				return array;
			}
		}
	}
}
