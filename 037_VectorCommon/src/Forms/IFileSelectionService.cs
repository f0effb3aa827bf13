/*
 * Gets and sets a directory per file extension and scope flag, and takes a caller-supplied list
 * for custom directories.
 */
using System.Collections.Generic;

namespace Vector.Common.Forms
{
	public interface IFileSelectionService
	{
		void GetDirectoryByExtension(string ext, bool configurationScope, out string directory);
		void SetDirectoryForExtension(string ext, bool configurationScope, string directory);
		void GetCustomDirectories(IList<string> directories);
	}
}
