/*
 * Returns the offline sources in a directory by checking the path and then handing it to the
 * offline configuration proxy, which produces the result.
 */
using System;
using System.Collections.Generic;

using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
  internal class FolderParserService : IFolderParserService
  {
    private readonly IOfflineConfigProxy mProxy;

    public FolderParserService(IOfflineConfigProxy proxy)
    {
      if (proxy == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => proxy));
      }
      mProxy = proxy;
    }

    #region IFolderParserService Members

    public IEnumerable<IOfflineSource> GetOfflineSourcesFromDirectory(string directory)
    {
      if (directory == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => directory));
      }

      // A null path fails first with ArgumentNullException. An empty or whitespace-only path such
      // as "  " fails with ArgumentException, so the proxy only receives non-blank strings.
      if (string.IsNullOrWhiteSpace(directory))
      {
        throw new ArgumentException(string.Format(ExceptionTexts.DirectoryNotSpecified), GeneralUtil.GetMemberName(() => directory));
      }

      return mProxy.GetOfflineSourcesFromFolder(directory);
    }
    #endregion
  }
}
