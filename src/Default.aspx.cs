/*
 * Builds a Syncfusion diagram and symbol palette on the server each time the page loads. Page_Load
 * places two named nodes joined by an orthogonal connector on Diagram1 and names the client-side
 * handlers for its events. It then ties the palette to the diagram through the diagram's client
 * ID. After that it adds two palettes: GenerateBasicShapes fills one with six path-drawn nodes
 * made by CreateNodes, and GenerateConnectors fills the other with twelve connectors made by
 * CreateConnectors.
 */
namespace WebApplication2
{
    using System;
    using System.Web;
    using System.Web.UI;
    using Syncfusion.JavaScript.DataVisualization.Models;
    using Syncfusion.JavaScript.DataVisualization.Models.Diagram;
    using Syncfusion.JavaScript.Web;
    
    public partial class _Default : Page
    {
        /// <summary>
        /// There is no IsPostBack check, so the nodes, connector and palettes below are rebuilt on
        /// every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Node names matter: the connector below finds its ends by these Name strings, so
            // renaming a node means changing SourceNode or TargetNode as well.
            Node sourceNode = new Node();
            sourceNode.Name = "dana";
            // Both 50x50 nodes share y 100 and sit 200 apart on x (150 and 350), so the link
            // between them lies on one row.
            sourceNode.OffsetX = 150;
            sourceNode.OffsetY = 100;
            sourceNode.Width = 50;
            sourceNode.Height = 50;
            sourceNode.Shape = new Shape(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Shapes.Ellipse);
            Diagram1.Nodes.Add(sourceNode);

            Node targetNode = new Node();
            targetNode.Name = "omar";
            targetNode.OffsetX = 350;
            targetNode.OffsetY = 100;
            targetNode.Width = 50;
            targetNode.Height = 50;
            targetNode.Shape = new Shape(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Shapes.Rectangle);
            Diagram1.Nodes.Add(targetNode);


            Connector con = new Connector();
            con.Name = "Connector";
            // Orthogonal routing draws the link from horizontal and vertical segments.
            con.Line = new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Orthogonal);
            // SourceNode and TargetNode take node names, not objects; "dana" and "omar" match the
            // two nodes added above.
            con.SourceNode = "dana";
            con.TargetNode = "omar";
            con.LineWidth = 2;
            Diagram1.Connectors.Add(con);

            // Each value names a client-side JavaScript function that the diagram calls for that
            // event, so these strings must match functions in the page's script exactly.
            Diagram1.Model.Drag = "Dragging";
            Diagram1.Model.TextChange = "Textchanging";
            Diagram1.Model.SizeChange = "sizechange";
            Diagram1.Model.ConnectionChange = "connectionchange";
            Diagram1.Model.NodeCollectionChange = "nodeCollectionChange";

            //Symbolpalette

            symbolpalette.Height = "550px";
            symbolpalette.Width = "250px";
            // The 45-unit item size leaves a margin around the 40x40 nodes that CreateNodes
            // builds.
            symbolpalette.PaletteItemHeight = 45;
            symbolpalette.PaletteItemWidth = 45;
            symbolpalette.SelectedPaletteName = "Basic Shapes";
            // With item text hidden, palette entries show only their shapes.
            symbolpalette.ShowPaletteItemText = false;

            // ClientID is the ID rendered into the page; inside naming containers it can differ
            // from the server-side ID.
            symbolpalette.DiagramId = Diagram1.ClientID;

            //Setting Basic Shape Palette
            symbolpalette.Model.Palettes.Add(GenerateBasicShapes());

            //Setting Connector Palette
            symbolpalette.Model.Palettes.Add(GenerateConnectors());
        }

        //Function to generate Palette for BasicShapes.
        public Palette GenerateBasicShapes()
        {
            // This name must equal SelectedPaletteName set in Page_Load for this palette to be the
            // selected one.
            Palette palatte = new Palette("Basic Shapes");
            // Starts open, while the Connectors palette starts collapsed.
            palatte.Expanded = true;

            // create triangle node
            Node triangle = CreateNodes("Triangle", "M81.1582,85.8677L111.1582,33.9067L141.1582,85.8677L81.1582,85.8677z", null, "Triangle");

            // create ellipse node
            Node ellipse = CreateNodes("Ellipse", "M267.1299,59.8872 C267.1299, 69.5042, 253.6979, 77.3012, 237.1299, 77.3012  C220.5619,77.3012,207.1299,69.5042,207.1299,59.8872C207.1299,50.2692,220.5619,42.4722,237.1299,42.4722C253.6979,42.4722,267.1299,50.2692,267.1299,59.8872z", null, "Ellipse");

            // create rectangle node
            Node rect = CreateNodes("Rectangle", "M419.511,76.687L359.511,76.687L359.511,43.086L419.511,43.086z", null, "Rectangle");

            // create plus node
            Node plus = CreateNodes("Plus", "M696.6084,158.2656L674.8074,158.2656L674.8074,136.4656L658.4084,136.4656L658.4084,158.2656L636.6084,158.2656L636.6084,174.6646L658.4084,174.6646L658.4084,196.4656L674.8074,196.4656L674.8074,174.6646L696.6084,174.6646L696.6084,158.2656z", null, "plus");

            // create star node
            Node star = CreateNodes("Star", "M540.3643,137.9336L546.7973,159.7016L570.3633,159.7296L550.7723,171.9366L558.9053,194.9966L540.3643,179.4996L521.8223,194.9966L529.9553,171.9366L510.3633,159.7296L533.9313,159.7016L540.3643,137.9336z", null, "star");

            // create pentagon node
            Node pentagon = CreateNodes("Pentagon", "M370.9702,194.9961L359.5112,159.7291L389.5112,137.9341L419.5112,159.7291L408.0522,194.9961L370.9702,194.9961z", null, "pentagon");

            // Only appended nodes reach the palette, and they are added in this order.
            palatte.AppendChild(triangle);
            palatte.AppendChild(ellipse);
            palatte.AppendChild(rect);
            palatte.AppendChild(plus);
            palatte.AppendChild(star);
            palatte.AppendChild(pentagon);

            return palatte;
        }

        //Function to generate Palette for Connectors.
        public Palette GenerateConnectors()
        {
            Palette palatte = new Palette("Connectors");
            palatte.Expanded = false;

            //Creating Connectors
            Connector connectorOrthogonalFilled = CreateConnectors("orthogonalLine1", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Orthogonal, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            // Connectors come in pairs that differ only in lineDashArray: null draws a solid line
            // and "4 4" a dashed one. Three line types times two arrow heads times solid or dashed
            // gives twelve. Each runs from (0,0) to (40,40), matching the node size.
            Connector connectorOrthogonalFilledDash = CreateConnectors("orthogonalLine2", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Orthogonal, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            Connector connectorOrthogonalOpen = CreateConnectors("orthogonalLine3", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Orthogonal, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            Connector connectorOrthogonalOpenDash = CreateConnectors("orthogonalLine4", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Orthogonal, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            Connector connectorStraightFilled = CreateConnectors("straightLine1", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Straight, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            Connector connectorStraightFilledDash = CreateConnectors("straightLine2", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Straight, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            Connector connectorStraightOpen = CreateConnectors("straightLine3", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Straight, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            Connector connectorStraightOpenDash = CreateConnectors("straightLine4", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Straight, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            Connector connectorBezierOpen = CreateConnectors("bezierLine1", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Bezier, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            Connector connectorBezierOpenDash = CreateConnectors("bezierLine2", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.OpenArrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Bezier, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            Connector connectorBezierFilled = CreateConnectors("bezierLine3", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Bezier, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), null);

            Connector connectorBezierFilledDash = CreateConnectors("bezierLine4", Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes.Arrow, new Line(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Lines.Bezier, new DiagramPoint(0, 0), new DiagramPoint(40, 40)), "4 4");

            //Adding connectors to Palette
            palatte.AppendChild(connectorOrthogonalFilled);
            palatte.AppendChild(connectorOrthogonalFilledDash);
            palatte.AppendChild(connectorOrthogonalOpen);
            palatte.AppendChild(connectorOrthogonalOpenDash);
            palatte.AppendChild(connectorStraightFilled);
            palatte.AppendChild(connectorStraightFilledDash);
            palatte.AppendChild(connectorStraightOpen);
            palatte.AppendChild(connectorStraightOpenDash);
            palatte.AppendChild(connectorBezierOpen);
            palatte.AppendChild(connectorBezierOpenDash);
            palatte.AppendChild(connectorBezierFilled);
            palatte.AppendChild(connectorBezierFilledDash);

            return palatte;
        }

        //function to create Nodes
        private Node CreateNodes(string name, string pathData, string color, string labelText)
        {
            Node node = new Node();
            node.Name = name;
            node.Width = 40;
            node.Height = 40;
            // Offsets depend on the size set just above, so they must follow Width and Height; 40
            // / 2 gives 20 for each.
            node.OffsetX = node.Width / 2;
            node.OffsetY = node.Height / 2;
            // With Shapes.Path, the node draws its outline from PathData, the path string passed
            // in.
            node.Shape = new Shape(Syncfusion.JavaScript.DataVisualization.DiagramEnums.Shapes.Path);
            node.Shape.PathData = pathData;
            // A null color falls back to white; every caller here passes null, so all palette
            // shapes are white.
            node.FillColor = (color != null ? color : "white");
            node.BorderWidth = 2;
            Label label = new Label();
            // The label starts with empty text and edit mode Edit. Its name is the node name plus
            // "_label", for example "Triangle_label".
            label.Text = "";
            label.Name = name + "_label";
            label.Mode = Syncfusion.JavaScript.DataVisualization.DiagramEnums.LabelEditMode.Edit;
            node.Labels.Add(label);
            return node;
        }

        //function to create Connectors
        private Connector CreateConnectors(string name, Syncfusion.JavaScript.DataVisualization.DiagramEnums.DecoratorShapes decoratorShapes, Line line, string lineDashArray)
        {
            Connector connector = new Connector();
            connector.Name = name;
            connector.Line = line;
            // A new Decorator is created before its Shape is set; the arrow head is set only on
            // the target end, and the source end keeps the Connector default.
            connector.TargetDecorator = new Decorator();
            connector.TargetDecorator.Shape = decoratorShapes;
            connector.LineWidth = 2;
            // GenerateConnectors passes null for a solid line or "4 4" for a dashed one.
            connector.LineDashArray = lineDashArray;
            return connector;
        }

    }
}
