// The part that Silverlight's build makes from App.xaml.
namespace AxisXRetemplate_ManualSeriesMappings
{
    public partial class App : System.Windows.Application
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/AxisXRetemplate_ManualSeriesMappings;component/App.xaml", System.UriKind.Relative));
        }
    }
}
