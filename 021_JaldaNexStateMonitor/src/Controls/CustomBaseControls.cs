/*
 * Defines a DevExpress color editor that shows the color with no text, and registers it in the
 * editor registry under EditorName. The static constructors of both classes call Register, so
 * registration happens when either type is first used.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;

namespace JaldaNex.StateMonitor.Controls
{
  [UserRepositoryItem("RegisterEventHandler")]
  public class CustomRepositoryColorEdit : RepositoryItemColorEdit
  {
    internal const string EditorName = "CustomColorEdit";

    static CustomRepositoryColorEdit()
    {
      Register();
    }

    public CustomRepositoryColorEdit() : base() 
    {
    }

    public static void Register()
    {
      // The entry ties the name to the editor, the repository item, the view info and the painter
      // types, so the name alone is enough to create a matching editor.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
          typeof(CustomColorEdit), typeof(CustomRepositoryColorEdit), typeof(ColorEditViewInfo),
          new ColorEditPainter(), true, null));
    }

    public override string EditorTypeName
    {
      get
      {
        return CustomRepositoryColorEdit.EditorName;
      }
    }

    protected override string GetColorDisplayText(Color editValue)
    {
      return string.Empty; // no, we don't want a text, display only color edit
    }
  }


  public class CustomColorEdit : ColorEdit
  {
    static CustomColorEdit()
    {
      CustomRepositoryColorEdit.Register();
    }

    public CustomColorEdit() : base() { }

    public override string EditorTypeName
    {
      get
      {
        // Kept equal to CustomRepositoryColorEdit.EditorName so that the registry lookup pairs
        // this editor with its repository item.
        return "CustomColorEdit";
      }
    }

  }
}
