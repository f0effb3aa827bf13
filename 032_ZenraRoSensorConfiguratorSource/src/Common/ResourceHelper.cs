/*
 * Finds text resources embedded in the executing assembly whose ids contain a given folder string,
 * and reads them back. GetResourceFiles builds ResourceFile entries that keep the full resource
 * id. LoadResourceFile later opens the resource by that id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ZenraRo.SensorConfigurator.Source.Common
{
  internal class ResourceFile
  {
    public string FileName { get; set; }

    public string FullResourceId { get; set; }
  }

  internal class ResourceHelper
  {
    #region Constructor

    private ResourceHelper()
    {
    }

    #endregion

    #region Methods

    public static List<ResourceFile> GetResourceFiles(string folder)
    {
      List<ResourceFile> list = new List<ResourceFile>();

      Assembly currentAssembly = Assembly.GetExecutingAssembly();

      foreach (string res in currentAssembly.GetManifestResourceNames())
      {
        // This is a substring test, so the folder text may appear anywhere in the resource id, not
        // only as a prefix.
        if (res.Contains(folder))
        {
          string[] parts = res.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

          // The short name comes from the last two dot-separated segments. For example,
          // App.Templates.sensor.xml gives sensor.xml. Ids with fewer than two segments are
          // skipped.
          if (parts.Length >= 2)
          {
            ResourceFile resFile = new ResourceFile()
            {
              FullResourceId = res,
              FileName = parts[parts.Length - 2] + "." + parts[parts.Length - 1],
            };
            list.Add(resFile);
          }
        }
      }

      return list;
    }

    public static string LoadResourceFile(ResourceFile file)
    {
      Assembly currentAssembly = Assembly.GetExecutingAssembly();
      Stream stream = currentAssembly.GetManifestResourceStream(file.FullResourceId);

      if (stream != null)
      {
        StreamReader reader = new StreamReader(stream);

        return reader.ReadToEnd();
      }
      else
      {
        // An id that matches no embedded resource yields an empty string rather than an exception.
        return string.Empty;
      }
    }
    #endregion
  }
}
