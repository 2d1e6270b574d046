namespace WebApplication2
{
    public partial class _Default
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Syncfusion.JavaScript.Web.SymbolPalette symbolpalette;

        protected global::Syncfusion.JavaScript.Web.Diagram Diagram1;
    }
}
