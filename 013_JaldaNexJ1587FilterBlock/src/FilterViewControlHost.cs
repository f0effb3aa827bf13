/*
 * Pairs each parent control with its filter view in two dictionaries, so either one can be looked
 * up from the other. Add overwrites existing entries. Re-adding a parent with a new view replaces
 * the forward entry, but the old view's reverse entry still points at that parent. Both lookups
 * return null when nothing is stored, and a null key throws ArgumentNullException.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.J1587.FilterBlock
{
  internal class FilterViewControlHost
  {
    #region Data Fields

    private Dictionary<Control, IFilterControlView> mViewMap;
    private Dictionary<IFilterControlView, Control> mControlMap;
    #endregion

    #region Construction

    public FilterViewControlHost()
    {
      mViewMap = new Dictionary<Control, IFilterControlView>();
      mControlMap = new Dictionary<IFilterControlView, Control>();
    }

    #endregion

    #region Helper Functions

    public void Add(Control parent, IFilterControlView view)
    {
      mViewMap[parent] = view;
      mControlMap[view] = parent;
    }

    public IFilterControlView GetView(Control parent)
    {
      IFilterControlView view = null;

      if (mViewMap.TryGetValue(parent, out view))
      {
        return view;
      }

      return null;
    }

    public Control GetControl(IFilterControlView view)
    {
      Control control = null;

      if (mControlMap.TryGetValue(view, out control))
      {
        return control;
      }

      return null;
    }
    
    #endregion
  }
}
