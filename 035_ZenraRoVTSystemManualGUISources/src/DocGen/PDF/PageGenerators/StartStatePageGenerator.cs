/*
 * Builds a portrait page for one start state: the top half holds its illustration and the bottom
 * half a four-column table of name/value pairs. The start state's properties are read by
 * reflection, leaving out a fixed set of bookkeeping properties and any property hidden by
 * PDFMetaDataProvider rules. Each array element becomes its own entry, and values are turned into
 * enum names or given units from the same provider. User values are added with a leading asterisk,
 * then all entries are sorted ordinally and laid out two per row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Siberix.Graphics;
using Siberix.Report.Grid;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    class StartStatePageGenerator : PageGeneratorBase
    {
        public static void Generate(Siberix.Report.Report report, PageGeneratorResources resources, GraphicsWrapperPDF gfx, StartStatePageConfig cfg)
        {
            var page = CreateBasicPage(report, resources, Siberix.Report.Orientation.Portrait);
            var headerSize = AddHeader(resources, page, cfg, resources.PageBorderWidthInPt);

            var grid = page.AddGrid();
            grid.Spacings.Left = resources.PageBorderWidthInPt;
            grid.Spacings.Right = resources.PageBorderWidthInPt;
            // Without a header the grid starts at the page border; with a header it leaves a 10 pt
            // gap below it.
            grid.Spacings.Top = cfg.HasHeader ? 10.0f : resources.PageBorderWidthInPt;

            var col = grid.AddColumn();
            col.Width = new Siberix.Report.RelativeWidth(100.0f);

            var gridRowTop = grid.AddRow();
            gridRowTop.Height = new Siberix.Report.RelativeHeight(50.0f);
            var gridRowBottom = grid.AddRow();
            gridRowBottom.Height = new Siberix.Report.RelativeHeight(50.0f);

            var gridCellTop = gridRowTop.AddCell();
            var gridCellBottom = gridRowBottom.AddCell();
            gridCellBottom.Alignment.Vertical = Siberix.Report.VerticalAlignment.Center;

            //draw illustration
            var canvas = gridCellTop.AddCanvas();
            // The canvas carries the page's bookmark id only when there is no header.
            if (!cfg.HasHeader)
            {
                canvas.Id = cfg.GetBookmarkId();
            }
            canvas.Height = new Siberix.Report.RelativeHeight(50.0f);


            var w = page.Size.Width - resources.PageBorderWidthInPt * 2.0f;
            // The drawing area is the top half of the page inside the borders, less the header
            // height, and x, y is its centre. E.g. a 600 by 800 page with a 20 pt border and 40 pt
            // header gives w 560, h 340 and centre (280, 170).
            var h = page.Size.Height / 2 - resources.PageBorderWidthInPt - headerSize;

            var x = w / 2.0f;
            var y = h / 2.0f;

            gfx.SetCanvas(canvas);
            PaintIllustration(gfx, cfg.Illustration, x, y, w, h);
            
            //property table
            var tableGrid = gridCellBottom.AddGrid();
            tableGrid.Borders = new Siberix.Report.Borders(Pens.Black);

            var gridRow = tableGrid.AddRow();
            // The name/value heading pair appears twice because each table row holds two
            // properties.
            AddGridCell(Resources.Strings.DocGen.SSName, gridRow, resources.StyleBold, Colors.LightGray, 5);
            AddGridCell(Resources.Strings.DocGen.SSValue, gridRow, resources.StyleBold, Colors.LightGray, 5);
            AddGridCell(Resources.Strings.DocGen.SSName, gridRow, resources.StyleBold, Colors.LightGray, 5);
            AddGridCell(Resources.Strings.DocGen.SSValue, gridRow, resources.StyleBold, Colors.LightGray, 5);

            // get infos
            List<Tuple<string, string>> props = new List<Tuple<string, string>>();
            foreach (PropertyInfo propertyInfo in cfg.StartState.GetType().GetProperties())
            {
                // These properties are skipped by name; UserValues is listed separately below.
                if (propertyInfo.Name == "Name" ||
                    propertyInfo.Name == "IsDefaultState" ||
                    propertyInfo.Name == "IsStateDisabled" ||
                    propertyInfo.Name == "UserValues" ||
                    propertyInfo.Name == "Triggers")
                {
                    continue;
                }

                // shall be shown?
                if (cfg.ChannelInfo != null && !PDFMetaDataProvider.ShouldPropertyBeShownInStartState(propertyInfo.Name, cfg.Type, cfg.ChannelInfo.Index))
                {
                    continue;
                }

                if (propertyInfo.PropertyType.IsArray)
                {
                    // Each array element is named with a two-digit index such as Prop[03]. Array
                    // entries keep the real name even when an alternate name exists, but their
                    // units or enum names are still looked up by the array property's name.
                    var array = (System.Collections.IList)propertyInfo.GetValue(cfg.StartState, null);
                    for (int i = 0; i < array.Count; ++i)
                    {
                        string name = propertyInfo.Name + "[" + i.ToString("00") + "]";
                        string val = Convert.ToString(array[i], CultureInfo.InvariantCulture);

                        var mdtype = PDFMetaDataProvider.GetMetaDataType(propertyInfo.Name, cfg.Type);
                        if (mdtype == PDFMetaDataType.Enum)
                        {
                            // Enum values are held as integers, so the invariant string is parsed
                            // back to an int to select the value name.
                            val = PDFMetaDataProvider.GetEnumValueName(propertyInfo.Name, int.Parse(val), cfg.Type);
                        }
                        else if (mdtype == PDFMetaDataType.Simple)
                        {
                            val += " " + PDFMetaDataProvider.GetUnitForField(propertyInfo.Name);
                        }

                        props.Add(new Tuple<string, string>(name, val));
                    }
                }
                else
                {
                    string name = propertyInfo.Name;
                    var valObj = propertyInfo.GetValue(cfg.StartState, null);
                    // A null value shows as empty text.
                    string value = valObj != null ? Convert.ToString(valObj, CultureInfo.InvariantCulture) : "";

                    var mdtype = PDFMetaDataProvider.GetMetaDataType(name, cfg.Type);
                    if (mdtype == PDFMetaDataType.Enum)
                    {
                        value = PDFMetaDataProvider.GetEnumValueName(name, int.Parse(value), cfg.Type);
                    }
                    else if (mdtype == PDFMetaDataType.Simple)
                    {
                        // For Simple fields the unit is appended and the label is swapped for the
                        // alternate name; the swap comes last because the unit lookup needs the
                        // real name.
                        value += " " + PDFMetaDataProvider.GetUnitForField(name);
                        name = PDFMetaDataProvider.GetAltNameForField(name);
                    }

                    props.Add(new Tuple<string, string>(name, value));
                }
            }

            // VTS user values
            if (cfg.StartState.UserValues != null)
            {
                foreach (var userVal in cfg.StartState.UserValues)
                {
                    // The asterisk marks user values and, under ordinal sorting, places them ahead
                    // of names that start with a letter or digit.
                    props.Add(new Tuple<string, string>("*" + userVal.Key, userVal.Value.ToString()));
                }
            }
            
            // sort by name
            props.Sort((a,b)=> String.Compare(a.Item1, b.Item1, StringComparison.Ordinal));
            
            // An odd count is padded with an empty pair so the last row still has four cells, e.g.
            // five entries become six and fill three rows.
            if (props.Count%2 != 0)
            {
                props.Add(new Tuple<string, string>("",""));
            }

            for (int i = 0; i < props.Count; i+=2)
            {
                var row = tableGrid.AddRow();
                AddGridCell(props[i].Item1, row, resources.StyleBold, Colors.WhiteSmoke);
                AddGridCell(props[i].Item2, row, resources.StyleNormal, Colors.White);

                AddGridCell(props[i+1].Item1, row, resources.StyleBold, Colors.WhiteSmoke);
                AddGridCell(props[i+1].Item2, row, resources.StyleNormal, Colors.White);
            }
        }
    }
}
