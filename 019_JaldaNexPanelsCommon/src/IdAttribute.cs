/*
 * Attribute placed at most once on a property to tag it with a property id and a category id; it
 * is inherited by overriding properties.
 */
using System;

namespace JaldaNex.Panels.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class IdAttribute : Attribute
    {
        #region Private Fields

        private int mPropertyId;
        private int mCategoryId;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves both ids at 0 unless they are set through the named properties where the
        /// attribute is applied.
        /// </summary>
        public IdAttribute()
        { }

        public IdAttribute(int propertyId, int categoryId)
        {
            PropertyId = propertyId;
            CategoryId = categoryId;
        }

        #endregion

        #region Property

        public int PropertyId
        {
            get { return mPropertyId; }
            set { mPropertyId = value; }
        }

        public int CategoryId
        {
            get { return mCategoryId; }
            set { mCategoryId = value; }
        }

        #endregion
    }
}
