/*
 * A disposable generator that writes output for a component and sequence to a path and returns a
 * bool.
 */
using System;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.Generator
{
    interface IGenerator : IDisposable
    {
        bool Generate(VisualSequencerComponent component, Sequence sequence, string path);
    }
}
