/*
 * Keeps an observable list of VEthernetStack items and compares two such lists to find a stack
 * that changed. Find and GetChangedStack rely on VEthernetStack.Equals, so any two CANwin stacks
 * count as equal. Disposing with disposing true disposes each stack and then empties the list,
 * which raises the collection's change notification.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace ZenraRo.XCPConfigurator.Application
{
    internal class VEthernetStackList : ObservableCollection<VEthernetStack>, IDisposable
    {
        public VEthernetStackList() : base()
        {
        }

        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// virtual Dispose method
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (VEthernetStack stack in this)
                {
                    stack.Dispose();
                }
                this.Clear();
            }
        }

        /// <summary>
        /// Returns the first stored stack that Equals the argument, or null when none does.
        /// </summary>
        public VEthernetStack Find(VEthernetStack stack)
        {
            foreach(VEthernetStack tempStack in this)
            {
                if(tempStack.Equals(stack))
                {
                    return tempStack;
                }
            }
            return null;
        }


        /// <summary>
        /// Each stack is cloned, so the result shares no stack objects with this list.
        /// </summary>
        public VEthernetStackList Clone()
        {
            VEthernetStackList retList = new VEthernetStackList();
            foreach(VEthernetStack stack in this)
            {
                retList.Add(stack.Clone());
            }

            return retList;
        }

        /// <summary>
        /// Returns the first stack here that has no equal in the other list. A null list, a list of
        /// different length, or a full match all give null.
        /// </summary>
        public VEthernetStack GetChangedStack(VEthernetStackList list)
        {
            if(null == list)
            {
                return null;
            }
            
            if(this.Count != list.Count)
            {
                return null;
            }

            foreach(VEthernetStack stack in this)
            {
                if(null == list.Find(stack))
                {
                    return stack;
                }
            }
            return null;
        }
    }
}
