// The part that Silverlight's build makes from MainPage.xaml.
namespace AxisXRetemplate_ManualSeriesMappings
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Telerik.Windows.Controls.RadChart RadChart1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/AxisXRetemplate_ManualSeriesMappings;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.RadChart1 = ((Telerik.Windows.Controls.RadChart)(this.FindName("RadChart1")));
        }
    }
}
