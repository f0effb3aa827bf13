/*
 * Builds ARINC429Word instances from properties, from a database frame entry, from both plus a
 * payload, or from another word. The overloads that take properties reject null with
 * ArgumentException. The entry-only overload derives fresh properties from the entry and lets the
 * payload be filled with database defaults. A null entry there throws ArgumentNullException from
 * the properties constructor. The copy path gives the new word deep-copied properties, so edits to
 * it do not reach the source.
 */
using System;
using JaldaNex.Bus;
using JaldaNex.A429.IG.Model.Database;

namespace JaldaNex.A429.IG.Model.FrameModel
{
    internal static class FrameFactory
    {
        internal static ARINC429Word CreateFrame(A429WordProperties properties)
        {
            if (properties != null)
            {
                return new ARINC429Word(properties);
            }

            throw new ArgumentException("Cannot create raw CAN/CANFD frame for unknown frame properties type: " + (properties != null ? properties.ToString() : "null"));
        }

        internal static ARINC429Word CreateFrame(DatabaseFrameEntry dbEntry)
        {
            ARINC429Word rawFrame = new ARINC429Word(new A429WordProperties(dbEntry), dbEntry, null);

            return rawFrame;
        }

        internal static ARINC429Word CreateFrame(DatabaseFrameEntry dbEntry, A429WordProperties properties, byte[] framePayload)
        {
            if (properties != null)
            {
                return new ARINC429Word(properties, dbEntry, framePayload);
            }

            throw new ArgumentException("Cannot create raw CAN/CANFD frame for unknown frame properties type: " + (properties != null ? properties.ToString() : "null"));
        }

        internal static ARINC429Word CreateFrameFromOther(ARINC429Word other, DatabaseFrameEntry dbEntry)
        {
            ARINC429Word rawFrame = new ARINC429Word(other, other.GetCopyOfProperties(), dbEntry);

            return rawFrame;
        }
    }
}
