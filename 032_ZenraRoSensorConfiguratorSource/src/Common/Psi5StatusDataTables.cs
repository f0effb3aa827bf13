using System.Collections.Generic;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// General storage of plain-text translations of Status Data Table (SDT) content.
    /// SDT can vary across chassis and powertrain, therfore mentioned differences are offered here
    /// </summary>
    internal class Psi5StatusDataTables
    {
        private Psi5StatusDataTables()
        {

        }

        /// <summary>
        /// Get table that represents table rows A-E
        /// </summary>
        public static List<string> GetStatusTableBase()
        {
            // Order matters: the table has 31 entries, indices 0 to 30, and derived tables
            // overwrite entries by index.
            var base_table = new List<string>();

            // Reserved for ECU Internal - 8 slots
            for (var k = 0; k < 8; k++)
            {
                base_table.Add(FixedStrings.Status_ReservedEcuInternal);
            }

            // Reserved for Sensor - 3 slots
            for (var k = 0; k < 3; k++)
            {
                base_table.Add(FixedStrings.Status_ReservedSensor);
            }

            // Sensor-specific - 1 slots (Sensor Defect in powertrain, Data Invalid in chassis)
            base_table.Add(FixedStrings.Status_SensorDefect);

            // Reserved for ECU Internal - 4 slots
            for (var k = 0; k < 4; k++)
            {
                base_table.Add(FixedStrings.Status_ReservedEcuInternal);
            }

            // Reserved for Sensor - 6 slots
            for (var k = 0; k < 6; k++)
            {
                base_table.Add(FixedStrings.Status_ReservedSensor);
            }

            // Specific - 4 slots
            base_table.Add(FixedStrings.Status_SensorService);
            base_table.Add(FixedStrings.Status_SensorBusy);
            base_table.Add(FixedStrings.Status_SensorReady);
            base_table.Add(FixedStrings.Status_SensorReadyUnlocked);

            // Reserved for Asic - 3 slots
            for (var k = 0; k < 3; k++)
            {
                base_table.Add(FixedStrings.Status_ReservedSensor);
            }

            // Common - 2 slots
            base_table.Add(FixedStrings.Status_BiComError);
            base_table.Add(FixedStrings.Status_BiComOk);

            return base_table;
        }

        /// <summary>
        /// Get table that represents where row E starts in variant P (Power train sensor)
        /// </summary>
        public static List<string> GetStatusTablePowertrain()
        {
            // Each call builds a fresh list, so the changes below do not affect other callers.
            var base_table = GetStatusTableBase();

            // Index 10 is the last of the three sensor-reserved slots, 8 to 10.
            base_table[10] = FixedStrings.Status_DefinedByOem;

            // Indices 18 to 21 fall within the six sensor-reserved slots, 16 to 21.
            base_table[18] = FixedStrings.Status_SensorTempError;

            base_table[19] = FixedStrings.Status_SensorFuncProcError;

            base_table[20] = FixedStrings.Status_InvalidValue;
            base_table[21] = FixedStrings.Status_Init;

            return base_table;
        }
    }
}
