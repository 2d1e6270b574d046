// Stand-in for the server side of the diagram library that Default.aspx.cs uses, which cannot be had
// here: its model classes and its Diagram and SymbolPalette controls, with only the members that the
// site calls. Each control renders an element with its client id and its whole model as JSON for its
// text; the library's client script, which draws the diagram, is not rebuilt.
namespace Syncfusion.JavaScript.DataVisualization.DiagramEnums
{
    public enum Shapes { Ellipse, Rectangle, Path }

    public enum Lines { Orthogonal, Straight, Bezier }

    public enum DecoratorShapes { Arrow, OpenArrow }

    public enum LabelEditMode { Edit }
}

namespace Syncfusion.JavaScript.DataVisualization.Models.Diagram
{
    using System.Collections.Generic;
    using Syncfusion.JavaScript.DataVisualization.DiagramEnums;

    public class DiagramModel
    {
        public List<Node> Nodes { get; } = new List<Node>();
        public List<Connector> Connectors { get; } = new List<Connector>();
        public string Drag { get; set; }
        public string TextChange { get; set; }
        public string SizeChange { get; set; }
        public string ConnectionChange { get; set; }
        public string NodeCollectionChange { get; set; }
    }

    public class Node
    {
        public string Name { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Shape Shape { get; set; }
        public string FillColor { get; set; }
        public double BorderWidth { get; set; }
        public List<Label> Labels { get; } = new List<Label>();
    }

    public class Shape
    {
        public Shape(Shapes type) { Type = type; }
        public Shapes Type { get; }
        public string PathData { get; set; }
    }

    public class Label
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public LabelEditMode Mode { get; set; }
    }

    public class Connector
    {
        public string Name { get; set; }
        public Line Line { get; set; }
        public string SourceNode { get; set; }
        public string TargetNode { get; set; }
        public double LineWidth { get; set; }
        public string LineDashArray { get; set; }
        public Decorator TargetDecorator { get; set; }
    }

    public class Line
    {
        public Line(Lines type, DiagramPoint sourcePoint = null, DiagramPoint targetPoint = null)
        {
            Type = type;
            SourcePoint = sourcePoint;
            TargetPoint = targetPoint;
        }
        public Lines Type { get; }
        public DiagramPoint SourcePoint { get; }
        public DiagramPoint TargetPoint { get; }
    }

    public class DiagramPoint
    {
        public DiagramPoint(float x, float y) { X = x; Y = y; }
        public float X { get; }
        public float Y { get; }
    }

    public class Decorator
    {
        public DecoratorShapes Shape { get; set; }
    }
}

namespace Syncfusion.JavaScript.DataVisualization.Models
{
    using System.Collections.Generic;

    public class Palette
    {
        public Palette(string name) { Name = name; }
        public string Name { get; }
        public bool Expanded { get; set; }
        public List<object> Items { get; } = new List<object>();

        public void AppendChild(object item) { Items.Add(item); }
    }

    public class SymbolPaletteModel
    {
        public string Height { get; set; }
        public string Width { get; set; }
        public int PaletteItemHeight { get; set; }
        public int PaletteItemWidth { get; set; }
        public string SelectedPaletteName { get; set; }
        public bool ShowPaletteItemText { get; set; }
        public string DiagramId { get; set; }
        public List<Palette> Palettes { get; } = new List<Palette>();
    }
}

namespace Syncfusion.JavaScript.Web
{
    using System.Collections.Generic;
    using System.Web.UI;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;
    using Syncfusion.JavaScript.DataVisualization.Models;
    using Syncfusion.JavaScript.DataVisualization.Models.Diagram;

    public abstract class ModelControl<T> : Control where T : new()
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = { new StringEnumConverter(new CamelCaseNamingStrategy()) },
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented
        };

        public T Model { get; } = new T();

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Pre);
            writer.WriteEncodedText(JsonConvert.SerializeObject(Model, Settings));
            writer.RenderEndTag();
        }
    }

    public class Diagram : ModelControl<DiagramModel>
    {
        public List<Node> Nodes => Model.Nodes;
        public List<Connector> Connectors => Model.Connectors;
    }

    public class SymbolPalette : ModelControl<SymbolPaletteModel>
    {
        public string Height { get => Model.Height; set => Model.Height = value; }
        public string Width { get => Model.Width; set => Model.Width = value; }
        public int PaletteItemHeight { get => Model.PaletteItemHeight; set => Model.PaletteItemHeight = value; }
        public int PaletteItemWidth { get => Model.PaletteItemWidth; set => Model.PaletteItemWidth = value; }
        public string SelectedPaletteName { get => Model.SelectedPaletteName; set => Model.SelectedPaletteName = value; }
        public bool ShowPaletteItemText { get => Model.ShowPaletteItemText; set => Model.ShowPaletteItemText = value; }
        public string DiagramId { get => Model.DiagramId; set => Model.DiagramId = value; }
    }
}
