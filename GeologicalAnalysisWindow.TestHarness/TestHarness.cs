namespace GeologicalAnalysisWindow.TestHarness
{
    using System.Windows.Forms;
    using VeldeZo.Core.DTO;

    /// <summary>
    /// A test harnass, mimicking the Petrel architecture, that can be used to integrate with the GeologicalAnalysisWindow.
    /// </summary>
    public partial class TestHarness : Form
    {
        private GridDto gridDto;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestHarness"/> class.
        /// </summary>
        public TestHarness()
        {
            // Creates geologicalAnalysisUI1, so this must run before the Bind calls below.
            this.InitializeComponent();
            var fileReader = new FileReader();
            var dataSource = new DataSource();
            var data = fileReader.ReadFile("dataset1");
            this.gridDto = dataSource.GetData(data);
            this.geologicalAnalysisUI1.Bind(gridDto.Data);
            // Assumes the dataset has at least one experiment, and that it has at least one
            // cognitive property.
            this.geologicalAnalysisUI1.Bind(gridDto.Experiments[0].CognitiveProperties[0]);
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
