#pragma warning disable 1591

namespace server5 {
    
    
    /// <summary>
    /// Ftrade_new
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Ftrade_new : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Label label1;
        
        internal System.Windows.Controls.Label label2;
        
        internal System.Windows.Controls.ComboBox comboplanetsto;
        
        internal System.Windows.Controls.ComboBox combosurovina;
        
        internal server5.moje_komponenty.MLabelTlacitko mLcreate;
        
        internal server5.moje_komponenty.MLabelTlacitko mLcancel;
        
        internal System.Windows.Controls.ComboBox comboplanetsfrom;
        
        internal System.Windows.Controls.TextBlock textbnewtrade;
        
        internal System.Windows.Controls.Image image1;
        
        internal System.Windows.Controls.ComboBox combosurovinanum;
        
        internal System.Windows.Controls.Label label3;
        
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
            System.Uri resourceLocater = new System.Uri("/server5;component/ftrade_new.xaml", System.UriKind.Relative);
            
        #line 1 "..\..\ftrade_new.xaml"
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
            this.label1 = ((System.Windows.Controls.Label)(target));
            return;
            case 2:
            this.label2 = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.comboplanetsto = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 4:
            this.combosurovina = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 5:
            this.mLcreate = ((server5.moje_komponenty.MLabelTlacitko)(target));
            return;
            case 6:
            this.mLcancel = ((server5.moje_komponenty.MLabelTlacitko)(target));
            return;
            case 7:
            this.comboplanetsfrom = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 8:
            this.textbnewtrade = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.image1 = ((System.Windows.Controls.Image)(target));
            return;
            case 10:
            this.combosurovinanum = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 11:
            this.label3 = ((System.Windows.Controls.Label)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
