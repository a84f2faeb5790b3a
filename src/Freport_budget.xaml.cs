using System.Windows;

namespace server5 {
    /// <summary>
    /// Interaction logic for Freport_budget.xaml: last year's budget beside the outlook, filled by chrac.showbudget.
    /// </summary>
    public partial class Freport_budget : Window {
        public Freport_budget() {
            InitializeComponent();
        }
    }
}
