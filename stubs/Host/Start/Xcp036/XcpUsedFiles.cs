// Host stand-in for part 036: the files the configuration uses (A2L files, seed and key DLLs).
using System;
using System.Collections.Generic;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpUsedFiles : IUsedFiles
    {
        public List<string> Files { get; } = new List<string>();

        public void Register(string absoluteFileName)
        {
            Files.Add(absoluteFileName);
        }

        public void Unregister(string absoluteFileName)
        {
            Files.Remove(absoluteFileName);
        }
    }
}
