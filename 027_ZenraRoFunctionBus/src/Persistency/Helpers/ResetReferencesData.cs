/*
 * Bundles two action lists, validation issues and a string-keyed object map into one container
 * that can be passed around as a unit.
 */
#region Using directives

using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus;

#endregion

namespace ZenraRo.FunctionBus.Persistency.Helpers
{
    #region helper classes

    public class ResetReferencesData
    {
        /// <summary>
        /// The properties have no initializers, so each one is null until a caller assigns it.
        /// </summary>
        public List<Action> Actions { get; set; }
        public List<Action> LaterActions { get; set; }
        public List<IValidationIssue> Issues { get; set; }
        public MultiDictionary<string, object> ObjectsFromPath { get; set; }
    }

    #endregion
}
