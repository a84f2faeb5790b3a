#pragma warning disable 1591

namespace server5.moje_komponenty {
    
    
    /// <summary>
    /// MU_designinfo
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class MU_designinfo : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.ListView listView1;
        
        internal System.Windows.Controls.GridView grid1;
        
        internal System.Windows.Controls.Label ldoubleclick;
        
        internal System.Windows.Controls.Label lclass;
        
        internal System.Windows.Controls.Label lhull;
        
        internal System.Windows.Controls.Label lattack;
        
        internal System.Windows.Controls.Label ldefence;
        
        internal System.Windows.Controls.Label lspeed;
        
        internal System.Windows.Controls.Label ldamagemax;
        
        internal System.Windows.Controls.Label ljmeno;
        
        internal System.Windows.Controls.TextBlock textBlockpoznamka;
        
        internal System.Windows.Controls.Image image_shipdruh;
        
        internal System.Windows.Controls.Image image_data;
        
        internal System.Windows.Controls.Label lattack_range;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/server5;component/moje_komponenty/mu_designinfo.xaml", System.UriKind.Relative);
            
        #line 1 "..\..\..\moje_komponenty\mu_designinfo.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
        #line default
        #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.listView1 = ((System.Windows.Controls.ListView)(target));
            
            #line 251 "..\..\..\moje_komponenty\mu_designinfo.xaml"
            this.listView1.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.listView1_MouseDoubleClick);
            
            #line default
            #line hidden
            return;
            case 2:
            this.grid1 = ((System.Windows.Controls.GridView)(target));
            return;
            case 3:
            this.ldoubleclick = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.lclass = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.lhull = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.lattack = ((System.Windows.Controls.Label)(target));
            return;
            case 7:
            this.ldefence = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.lspeed = ((System.Windows.Controls.Label)(target));
            return;
            case 9:
            this.ldamagemax = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.ljmeno = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.textBlockpoznamka = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.image_shipdruh = ((System.Windows.Controls.Image)(target));
            return;
            case 13:
            this.image_data = ((System.Windows.Controls.Image)(target));
            return;
            case 14:
            this.lattack_range = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
