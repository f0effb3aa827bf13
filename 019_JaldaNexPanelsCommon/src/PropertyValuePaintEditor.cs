/*
 * Draws an image in place of a property's value in a property grid when the descriptor is a
 * CustomPropertyDescriptor with a ValueImage, and offers no editing UI.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
   public class PropertyValuePaintEditor : UITypeEditor
   {
      public override bool GetPaintValueSupported(ITypeDescriptorContext context)
      {
          if ((context != null) && (context.PropertyDescriptor != null) && (context.PropertyDescriptor is CustomPropertyDescriptor))
          {
              CustomPropertyDescriptor desc = context.PropertyDescriptor as CustomPropertyDescriptor;
              // Painting is enabled only when there is an image to draw, so properties without one
              // get no paint area.
              return (desc.ValueImage != null);
          }
          return base.GetPaintValueSupported(context);
      }

      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
      {
          return UITypeEditorEditStyle.None;
      }

      public override void PaintValue(PaintValueEventArgs pe)
      {
          if ((pe.Context != null) && (pe.Context.PropertyDescriptor != null) && (pe.Context.PropertyDescriptor is CustomPropertyDescriptor))
          {
              CustomPropertyDescriptor desc = pe.Context.PropertyDescriptor as CustomPropertyDescriptor;
              if (desc.ValueImage != null)
              {
                  pe.Graphics.DrawImage(desc.ValueImage, pe.Bounds);
                  return;
              }
          }
          // Other descriptors, or a missing image, fall back to the base editor's painting.
          base.PaintValue(pe);
      }
   }
}
