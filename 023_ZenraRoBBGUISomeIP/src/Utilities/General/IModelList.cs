using System.Collections.Generic;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Interfacing a read only collection of Events and enumerable of modelitems
    /// </summary>
    internal interface IModelList : IEnumerable<ModelItemBase>
    {
        /// <summary>
        /// Declares the event callback for AddingItem in form of <see cref="ModelList.ModelItemAddedHandler"/>
        /// </summary>
        event ModelList.ModelItemAddedHandler ModelItemAdded;

        /// <summary>
        /// Declares the event callback for RemovingItem in form of <see cref="ModelList.ModelItemRemovedHandler"/>
        /// </summary>
        event ModelList.ModelItemRemovedHandler ModelItemRemoved;

        /// <summary>
        /// Declares the event callback for ChangingItem in form of <see cref="ModelList.ModelItemChangedHandler"/>
        /// </summary>
        event ModelList.ModelItemChangedHandler ModelItemChanged;

        /// <summary>
        /// Declares the method callback for AddingItem
        /// also avoids a implicit casting from one type to other 
        /// this way the type is check at compile time.
        /// </summary>
        /// <param name="item">the item to add in form of <see cref="ModelItemBase"/></param>
        void Add(ModelItemBase item);

        /// <summary>
        /// Declares the method callback for RemovingItem
        /// </summary>
        /// <param name="item">the item to remove in form of <see cref="ModelItemBase"/></param>
        void Remove(ModelItemBase item);
    }
}
