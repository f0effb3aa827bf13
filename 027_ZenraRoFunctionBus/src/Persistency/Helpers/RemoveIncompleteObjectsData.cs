namespace ZenraRo.FunctionBus.Persistency.Helpers
{
    using System.Collections.Generic;

    /// <summary>
    /// Additional data used for removing of incomplete function bus model objects.
    /// </summary>
    public class RemoveIncompleteObjectsData
    {
        /// <summary>
        /// The set of objects that has been removed from the function bus model in the current iteration.
        /// </summary>
        public HashSet<object> removedObjects = new HashSet<object>();

        /// <summary>
        /// Indicates if the function bus model object that is currently visited is incomplete.
        /// </summary>
        public bool isObjectIncomplete;

        /// <summary>
        /// The name of the member that has been found invalid latest.
        /// </summary>
        public string lastInvalidMember;

        /// <summary>
        /// Gets a string representation of the path of the function bus model object (or its descendant) 
        /// which has been visited latest.
        /// </summary>
        public string currentObjectPath
        {
            get { return this.currentPath; }
        }

        /// <summary>
        /// Adds the object to the set of removed objects.
        /// </summary>
        /// <param name="obj">the object that has been removed</param>
        public void AddRemovedObject(object obj)
        {
            // Adding an object already in the set is ignored, so each removed object is recorded
            // once.
            this.removedObjects.Add(obj);
        }

        /// <summary>
        /// Updates the path of the object which has been visited when its child list element was visited.
        /// The path must be updated before the child list element object is further evaluated.
        /// </summary>
        /// <param name="obj">the object that was visited when the child list element object was visited</param>
        /// <param name="propertyName">the name of the child list</param>
        /// <param name="listIndex">the index of the child list element in its child list</param>
        public void UpdateCurrentPath(IFBModelObject obj, string propertyName, uint listIndex)
        {
            // Push the path before changing it, so a matching RestoreLastPath returns exactly to
            // this level; each Update call must be paired with one restore.
            this.lastPaths.Add(this.currentPath);
            IFunctionBusObject fbObj = obj as IFunctionBusObject;
            if (fbObj != null)
            {
                // At the root the path is empty, so the first named object starts the path without
                // a leading separator.
                if (this.currentPath == string.Empty)
                {
                    this.currentPath = fbObj.Name;
                }
                else
                {
                    // Named objects reset nothing: the separators and name are appended to
                    // whatever path the parent built.
                    this.currentPath += fbObj.PathSeparator() + fbObj.Name + fbObj.PathSeparator2();
                }
            }
            else
            {
                // Objects without a name are identified by the list property and index, e.g. a
                // path "Bus" with property "Ports" and index 2 becomes "Bus.Ports[2]".
                this.currentPath += "." + propertyName + "[" + listIndex + "]";
            }
        }

        /// <summary>
        /// Updates the path of the object which has been visited when its child object was visited.
        /// The path must be updated before the child object is further evaluated.
        /// </summary>
        /// <param name="obj">the object that was visited when the child object was visited</param>
        /// <param name="propertyName">the name of the child object reference in the object</param>
        public void UpdateCurrentPath(IFBModelObject obj, string propertyName)
        {
            // Same push as the list overload; both overloads share the one restore stack.
            this.lastPaths.Add(this.currentPath);
            IFunctionBusObject fbObj = obj as IFunctionBusObject;
            if (fbObj != null)
            {
                if (this.currentPath == string.Empty)
                {
                    this.currentPath = fbObj.Name;
                }
                else
                {
                    this.currentPath += fbObj.PathSeparator() + fbObj.Name + fbObj.PathSeparator2();
                }
            }
            else
            {
                // Unnamed child references append only the property name, e.g. "Bus" becomes
                // "Bus.Config".
                this.currentPath += "." + propertyName;
            }
        }

        /// <summary>
        /// Restores the last path which has been added when one of the above UpdateCurrentPath methods has 
        /// been called. 
        /// </summary>
        public void RestoreLastPath()
        {
            // Pops the most recent saved path. Calling this more often than UpdateCurrentPath
            // leaves the list empty and throws ArgumentOutOfRangeException.
            this.currentPath = this.lastPaths[lastPaths.Count - 1];
            this.lastPaths.RemoveAt(lastPaths.Count - 1);
        }

        /// <summary>
        /// A store that holds the path of the function bus model object which has been visited latest (or the descendant of it).
        /// </summary>
        private string currentPath = string.Empty;

        /// <summary>
        /// A store that holds the paths of the parent function bus model objects of the currently visited function bus model object (or its descendant).
        /// </summary>
        private List<string> lastPaths = new List<string>();
    }
}
