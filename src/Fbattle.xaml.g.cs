#pragma warning disable 1591

namespace server5 {
    
    
    /// <summary>
    /// Fbattle
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Fbattle : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Image image1;
        
        internal System.Windows.Controls.Button gb_endturn;
        
        internal server5.moje_komponenty.MU_unit_info mU_unit_info1;
        
        internal System.Windows.Controls.Label lhracA;
        
        internal System.Windows.Controls.Label lhracB;
        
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
            System.Uri resourceLocater = new System.Uri("/server5;component/fbattle.xaml", System.UriKind.Relative);
            
        #line 1 "..\..\fbattle.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
        #line default
        #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Window_MouseDown);
            this.MouseMove += new System.Windows.Input.MouseEventHandler(this.Window_MouseMove);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            return;
            case 2:
            this.image1 = ((System.Windows.Controls.Image)(target));
            return;
            case 3:
            this.gb_endturn = ((System.Windows.Controls.Button)(target));
            
            #line 187 "..\..\fbattle.xaml"
            this.gb_endturn.Click += new System.Windows.RoutedEventHandler(this.gb_endturn_Click);
            
            #line default
            #line hidden
            return;
            case 4:
            this.mU_unit_info1 = ((server5.moje_komponenty.MU_unit_info)(target));
            return;
            case 5:
            this.lhracA = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.lhracB = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
