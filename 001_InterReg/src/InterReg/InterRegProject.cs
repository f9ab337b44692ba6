using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace InterReg
{
    /// <summary>
    /// A project file: the settings of one plotter, its DataSet (points, point lists, graphs,
    /// interpolated values) and its graphs, written as XML with XmlSerializer. Graphs refer to
    /// each other by key and are re-linked by GraphList.FinalizeDeserialization after loading.
    /// </summary>
    [Serializable]
    public class InterRegProject
    {
        public string GraphTitle;
        public AxisDataTypes XAxisDataType;
        public double XMin;
        public double XMax;
        public double YMin;
        public double YMax;
        public string StringFormatX;
        public string StringFormatY;
        public int DefaultCurveWidth;
        public bool DrawGrid;
        public string GridColor;
        public XmlHelpers.XmlFont GraphFont;
        public StepSizes DefaultStepSize;
        public DataSet PointData;
        public GraphBase[] Graphs;

        public InterRegProject()
        {
        }

        public InterRegProject(ucPlotter p)
        {
            GraphTitle = p.GraphTitle;
            XAxisDataType = p.XAxisDataType;
            XMin = p.XMin;
            XMax = p.XMax;
            YMin = p.YMin;
            YMax = p.YMax;
            StringFormatX = p.StringFormatX;
            StringFormatY = p.StringFormatY;
            DefaultCurveWidth = p.DefaultCurveWidth;
            DrawGrid = p.ucPlotArea1.DrawGrid;
            GridColor = XmlHelpers.SerializeColor(p.ucPlotArea1.GridColor);
            GraphFont = XmlHelpers.SerializeFont(p.ucPlotArea1.Font);
            DefaultStepSize = p.DefaultStepSize;
            PointData = p.DS;
            Graphs = new List<GraphBase>(p.Graphs.Values).ToArray();
        }

        /// <summary>
        /// Gives the plotter the settings, then new tables of the axis type holding the rows read,
        /// and the graphs.
        /// </summary>
        public void ToPlotter(ucPlotter p)
        {
            p.GraphTitle = GraphTitle;
            p.XAxisDataType = XAxisDataType;
            p.XMin = XMin;
            p.XMax = XMax;
            p.YMin = YMin;
            p.YMax = YMax;
            p.StringFormatX = StringFormatX;
            p.StringFormatY = StringFormatY;
            p.DefaultCurveWidth = DefaultCurveWidth;
            p.ucPlotArea1.DrawGrid = DrawGrid;
            p.ucPlotArea1.GridColor = XmlHelpers.DeserializeColor(GridColor, Program.DefaultGridColor);
            p.ucPlotArea1.Font = XmlHelpers.DeserializeFont(GraphFont);
            p.DefaultStepSize = DefaultStepSize;

            // The plotter's own tables keep their new-row handlers (list IDs, current list); the
            // rows read are copied into them.
            p.InitDataSet();
            p.DS.Tables["PointLists"].Clear();
            foreach (string table in new string[] { "PointLists", "Points", "Graphs", "InterpolatedValues" })
            {
                foreach (DataRow row in PointData.Tables[table].Rows)
                    p.DS.Tables[table].ImportRow(row);
            }

            p.Graphs = new GraphList();
            foreach (GraphBase g in Graphs)
                p.Graphs.Add(g.Key, g);
            p.Graphs.FinalizeDeserialization();
            p.Modified = false;
        }

        public void Save(string FileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(InterRegProject));
            using (StreamWriter sw = new StreamWriter(FileName))
            {
                xs.Serialize(sw, this);
            }
        }

        public static InterRegProject Load(string FileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // As for the function library: no DTD, no external entities.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlSerializer xs = new XmlSerializer(typeof(InterRegProject));
            using (XmlReader reader = XmlReader.Create(FileName, settings))
            {
                return (InterRegProject)xs.Deserialize(reader);
            }
        }
    }
}
