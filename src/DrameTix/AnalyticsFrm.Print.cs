namespace DrameTix
{
    public partial class AnalyticsFrm
    {
        /// <summary>The main window's print command: the page grid's print preview (the link the export builds too).</summary>
        public void PrintPreview()
        {
            printLink.CreateDocument();
            printLink.ShowPreview();
        }
    }
}
