/*
 * Passes a file name and the metadata gathered for it to event handlers; both values are fixed at
 * construction.
 */
using System;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  internal class GetMetadataEventArgs<TMetadata> : EventArgs where TMetadata : class
  {
    public GetMetadataEventArgs(string fileName, TMetadata metadata)
    {
      FileName = fileName;
      Metadata = metadata;
    }

    public string FileName { get; private set; }

    public TMetadata Metadata { get; private set; }
  }
}
