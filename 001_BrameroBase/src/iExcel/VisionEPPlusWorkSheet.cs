/*
 * Wraps an EPPlus worksheet behind iWorkSheet, handing out cell ranges as VisionEPPlusRange and
 * building charts from report metadata. AddSerie registers named rectangular blocks of cells.
 * AddCharts then loads the chart definitions for a report table, places and styles each chart, and
 * looks up those registered blocks by name to build its category and data addresses. The block
 * list lives only in this instance, so every name the chart metadata refers to has to be
 * registered with AddSerie before AddCharts runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iExcel;
using OfficeOpenXml;
using Bramero.Tools;
using OfficeOpenXml.Table;
using OfficeOpenXml.Table.PivotTable;
using OfficeOpenXml.Drawing.Chart;
using Bramero.Base.Data;
using System.Drawing;
using ScriptNET;

namespace iExcel
{
    public class VisionEPPlusWorkSheet : iWorkSheet
    {
        /// <summary>
        /// Blocks registered by AddSerie, searched by name in AddCharts for category and data
        /// addresses.
        /// </summary>
        private List<Series> _SeriesList;
        private ExcelWorksheet _sheet;

        public VisionEPPlusWorkSheet(object sheet)
        {
            _sheet = (ExcelWorksheet)sheet;
            _SeriesList = new List<Series>();
        }

        public string Name
        {
            set
            {
                _sheet.Name = value;
            }
            get
            {
                return _sheet.Name;
            }
        }

        public iRange Range(string range)
        {
            return new VisionEPPlusRange(_sheet.Cells[range]);
        }

        public iRange Range(int row, int col)
        {
            return new VisionEPPlusRange(_sheet.Cells[row, col]);
        }

        public iRange Range(string cell1, string cell2)
        {
            // Joins the two corners into one range text, so "A1" and "C5" give "A1:C5".
            return Range(cell1 + ":" + cell2);
        }

        public iRange Range(int row1, int col1, int row2, int col2)
        {
            return new VisionEPPlusRange(_sheet.Cells[row1, col1, row2, col2]);
        }

        /// <summary>
        /// Dodanie serii do worksheet
        /// </summary>
        /// <param name="row1"> wiersz poczatkowy</param>
        /// <param name="col1"> Kolumna poczatkowa</param>
        /// <param name="row2"> wiersz koncowy</param>
        /// <param name="col2">kolumna koncowa</param>
        /// <param name="Name">nazwa serii</param>
        /// <param name="Orientation"> kierunek dodawania danych 0 - columns 1 - rows</param>
        public void AddSerie(int row1, int col1, int row2, int col2, string Name,SerieOrientation Orientation)
        {
            // Only corners, name and orientation are stored; cell addresses are built from them
            // later, in AddCharts.
            Series s = new Series ();           
            s.rowStart = row1;
            s.rowEnd = row2;
            s.colStart = col1;
            s.colEnd = col2;
            s.Name = Name;
            s.Orientation = Orientation;
            _SeriesList.Add(s);
        }

        /// <summary>
        /// Dodanie wykresu na arkusz
        /// </summary>
        /// <param name="Select"></param>
        /// <param name="Cols"></param>
        public void AddCharts(Bramero.Base.Data.dtSYReportSelects Select, ref List<string> Cols)
        {
            // Chart definitions are fetched for this select's report and table, and each one
            // becomes one drawing on the sheet.
            dtSYS_ReportCharts[] ReportChart = dtSYS_ReportCharts.DB_GetByReportTable(Select.F_ReportID,Select.F_TableName);
            
            
            foreach (dtSYS_ReportCharts chart in ReportChart)
            {
                string sCat = string.Empty;
                // F_Type must name an eChartType member, or Enum.Parse throws.
                eChartType t = (eChartType)Enum.Parse(typeof(eChartType) , chart.F_Type);
                
           
                ExcelChart c = _sheet.Drawings.AddChart(chart.F_ReportChartID,t);

                //Pozycja Wykresu
                int OfRow = 0;
                // A plain integer row is used as is. Otherwise the text is a template: {0}..{3}
                // are filled with start column, end column, start row and end row, and the result
                // is run as a script expression. For example, "{3}+2" with EndRow 20 becomes
                // "return 20+2;", giving 22.
                if (!int.TryParse(chart.F_PositionRow, out OfRow))
                {
                    OfRow=(int)Script.RunCode(" return " + string.Format(chart.F_PositionRow, Select.StartColumn, Select.EndColumn, Select.StartRow, Select.EndRow) + ";");
                }

                int col = 1;
                // The column is scripted only when the text holds a placeholder; otherwise it
                // stays 1 unless the loop below matches it.
                if (chart.F_PositionCol.Contains("{0}") || chart.F_PositionCol.Contains("{1}") || chart.F_PositionCol.Contains("{2}") || chart.F_PositionCol.Contains("{3}") )
                {
                    col = (int)Script.RunCode(" return " + string.Format(chart.F_PositionCol, Select.StartColumn, Select.EndColumn, Select.StartRow, Select.EndRow) + ";");
                }

                // Text equal to a name in Cols takes that name's 1-based position, overriding any
                // scripted value, so a match at index 2 gives column 3.
                for (int i=0;i<Cols.Count;i++)
                {
                    if (Cols[i] == chart.F_PositionCol)
                    {
                        col = i+1;
                        break;
                    }
                }

                c.SetPosition(OfRow,chart.F_PositionRowOffset,col,chart.F_PositionColOffset);
                c.SetSize(chart.F_Width, chart.F_Height);                
                c.Title.Text=chart.F_Title;
                
                
                #region Background                
                // An empty style keeps the chart's default fill, and an unrecognised name gives
                // NoFill.
                if (!string.IsNullOrEmpty(chart.F_BgStyle))
                {
                    switch (chart.F_BgStyle)
                    {
                        case "BlipFill": 
                            c.Fill.Style = eFillStyle.BlipFill;
                            break;
                        case "GradientFill": 
                            c.Fill.Style = eFillStyle.GradientFill;
                            break;
                        case "GroupFill": 
                            c.Fill.Style = eFillStyle.GroupFill;
                            break;
                        case "PatternFill": 
                            c.Fill.Style = eFillStyle.PatternFill;
                            break;
                        case "SolidFill": 
                            c.Fill.Style = eFillStyle.SolidFill;
                            break;
                        default : 
                            c.Fill.Style = eFillStyle.NoFill;
                            break;
                    }
                }

                // F_BgColor is read as an HTML colour such as "#FF0000", and only when some fill
                // is set.
                if (c.Fill.Style != eFillStyle.NoFill)
                {
                    c.Fill.Color = ColorTranslator.FromHtml(chart.F_BgColor);
                }
                #endregion


                //Kategorie wykresu-----------------------------
                if (!chart.F_StaticCategories)
                {
                     // Dynamic categories use the whole block named by F_CategoriesEx, so rows 2
                     // to 10 of column 1 give "A2:A10".
                     Series catSerie = _SeriesList.Find(x => x.Name == chart.F_CategoriesEx);
                    sCat=ExcelCellBase.GetAddress(catSerie.rowStart, catSerie.colStart, catSerie.rowEnd, catSerie.colEnd);                    
                }
                else
                {
                    sCat = chart.F_CategoriesAddress;                    
                }
                //------------------------------------------------------------


                //Ugrupowanie serii--------------
                dtSYS_ReportChartSeries[] ChartSeries=dtSYS_ReportChartSeries.DB_GetByReportChartID(chart.F_ReportChartID);
                
                for (int j=0;j<ChartSeries.Length;j++)
                {
                    Series serie = _SeriesList.Find(x => x.Name == ChartSeries[j].F_FieldName);
                    string sSerie=string.Empty;
                    
                    // When the block's first cell is a header it is skipped. A column series drops
                    // its first row and a row series drops its first column, so column block
                    // B1:B10 becomes B2:B10.
                    if (serie.Orientation == SerieOrientation.Column && ChartSeries[j].F_FirstHeader)
                    {
                        sSerie = ExcelCellBase.GetAddress(serie.rowStart+1, serie.colStart, serie.rowEnd, serie.colEnd);
                    }
                    else if (serie.Orientation == SerieOrientation.Row && ChartSeries[j].F_FirstHeader)
                    {
                        sSerie = ExcelCellBase.GetAddress(serie.rowStart, serie.colStart+1, serie.rowEnd, serie.colEnd);
                    }
                    else
                    {
                        sSerie = ExcelCellBase.GetAddress(serie.rowStart, serie.colStart, serie.rowEnd, serie.colEnd);
                    }

                    // Every data range shares the chart's category address and takes F_SeriesName
                    // as its legend title.
                    c.Series.Add(sSerie, sCat).Header = ChartSeries[j].F_SeriesName; 
                }
            }
        }
    }
}
