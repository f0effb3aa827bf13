/*
 * Wraps an ISignalGenerator and forwards every interface property to it. It pairs the generator
 * with an INativeSignalGeneratorAccess, which serializes the generator for the analyzer part and
 * removes it from there. The copy constructor shares both references. DeepCopy copies the
 * generator through its own DeepCopy but keeps the same access object. After
 * DeleteNativeSignalGenerator both fields are null, so the wrapper must not be used again.
 */
using System;
using JaldaNex.A429.IG.Controller;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Model
{
    public class SignalGeneratorWrapper : ISignalGenerator
    {
        internal SignalGeneratorWrapper(ISignalGenerator generator, INativeSignalGeneratorAccess access)
        {
            this.mGenerator = generator;
            this.mNativeGeneratorAccess = access;
        }

        /// <summary>
        /// Both wrappers hold the same generator instance, so a property set through one is seen
        /// through the other.
        /// </summary>
        internal SignalGeneratorWrapper(SignalGeneratorWrapper other)
        {
            this.mGenerator = other.mGenerator;
            this.mNativeGeneratorAccess = other.mNativeGeneratorAccess;
        }

        public ISignalGenerator DeepCopy()
        {
            // This returns a SignalGeneratorWrapper even though the declared type is the
            // interface; FrameSignalBase relies on that when it casts the result back.
            return new SignalGeneratorWrapper(this.mGenerator.DeepCopy(), this.mNativeGeneratorAccess);
        }

        /// <summary>
        /// Serialize the signal generator for the analyzer part.
        /// This method is required to disassemble the GUI and analyzer
        /// serialization process.
        /// </summary>
        /// <returns>A string which can be serialized by the analyzer
        /// part of the IG.</returns>
        public string SerializeForAnlyz()
        {
            return this.mNativeGeneratorAccess.SerializeForAnlyzPart(this.mGenerator);
        }

        public bool Active
        {
            get
            {
                return mGenerator.Active;
            }
            set
            {
                mGenerator.Active = value;
            }
        }

        public bool AutomaticStart
        {
            // AutomaticStart reads and writes the generator's automatic-start setting.
            get
            {
                return mGenerator.AutomaticStart;
            }
            set
            {
                mGenerator.AutomaticStart = value;
            }
        }

        public Int64 CycleTime
        {
            get
            {
                return mGenerator.CycleTime;
            }
            set
            {
                mGenerator.CycleTime = value;
            }
        }

        public string LogFilePath
        {
            get
            {
                return mGenerator.LogFilePath;
            }
            set
            {
                mGenerator.LogFilePath = value;
            }
        }

        public bool Repetitive
        {
            get
            {
                return mGenerator.Repetitive;
            }
            set
            {
                mGenerator.Repetitive = value;
            }
        }

        public int SignalGeneratorID
        {
            get
            {
                return mGenerator.SignalGeneratorID;
            }
            set
            {
                mGenerator.SignalGeneratorID = value;
            }
        }

        public GeneratorStatus State
        {
            get
            {
                return mGenerator.State;
            }
            set
            {
                mGenerator.State = value;
            }
        }

        /// <summary>
        /// The symbol ID can only be read, because the wrapper exposes no setter.
        /// </summary>
        public ISymbolID SymbolID
        {
            get 
            { 
                return mGenerator.SymbolID; 
            }
        }

        public GeneratorType Type
        {
            get
            {
                return mGenerator.Type;
            }
            set
            {
                mGenerator.Type = value;
            }
        }

        public void DeleteNativeSignalGenerator()
        {
            // The removal must run before the fields are cleared, because it needs both the access
            // object and the generator it removes.
            this.mNativeGeneratorAccess.RemoveGeneratorFromAnlyzPart(mGenerator);
            this.mGenerator = null;
            this.mNativeGeneratorAccess = null;
        }

        /// <summary>
        /// The wrapped generator.
        /// </summary>
        internal ISignalGenerator Generator
        {
            get
            {
                return mGenerator;
            }
        }

        /// <summary>
        /// This is null after DeleteNativeSignalGenerator, and every forwarding member dereferences
        /// it.
        /// </summary>
        private ISignalGenerator mGenerator;
        private INativeSignalGeneratorAccess mNativeGeneratorAccess;
    }
}
