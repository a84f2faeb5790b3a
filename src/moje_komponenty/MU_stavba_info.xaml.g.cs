#pragma warning disable 1591

namespace server5.moje_komponenty {
    
    
    /// <summary>
    /// MU_stavba_info
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class MU_stavba_info : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Image imageobr;
        
        internal System.Windows.Controls.Label labeljmeno;
        
        internal System.Windows.Controls.TextBlock textpoznamka;
        
        internal System.Windows.Controls.Separator separator1;
        
        internal System.Windows.Controls.Image image1;
        
        internal System.Windows.Controls.Label lnarocnosthodnota;
        
        internal System.Windows.Controls.Label lnarocnost;
        
        internal System.Windows.Controls.Image image2;
        
        internal System.Windows.Controls.Label lrokslomitkem;
        
        internal System.Windows.Controls.Label lcenarokhodnota;
        
        internal System.Windows.Controls.Image obrico1;
        
        internal System.Windows.Controls.Label lbonus1;
        
        internal System.Windows.Controls.Label lbonus;
        
        internal System.Windows.Controls.Label lbonuspoznamka;
        
        internal System.Windows.Controls.Image obrico2;
        
        internal System.Windows.Controls.Label lbonus2;
        
        internal System.Windows.Shapes.Rectangle rectpodminka;
        
        internal System.Windows.Controls.TextBlock textBpodminka;
        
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
            System.Uri resourceLocater = new System.Uri("/server5;component/moje_komponenty/mu_stavba_info.xaml", System.UriKind.Relative);
            
        #line 1 "..\..\..\moje_komponenty\mu_stavba_info.xaml"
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
            this.imageobr = ((System.Windows.Controls.Image)(target));
            return;
            case 2:
            this.labeljmeno = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.textpoznamka = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.separator1 = ((System.Windows.Controls.Separator)(target));
            return;
            case 5:
            this.image1 = ((System.Windows.Controls.Image)(target));
            return;
            case 6:
            this.lnarocnosthodnota = ((System.Windows.Controls.Label)(target));
            return;
            case 7:
            this.lnarocnost = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.image2 = ((System.Windows.Controls.Image)(target));
            return;
            case 9:
            this.lrokslomitkem = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.lcenarokhodnota = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.obrico1 = ((System.Windows.Controls.Image)(target));
            return;
            case 12:
            this.lbonus1 = ((System.Windows.Controls.Label)(target));
            return;
            case 13:
            this.lbonus = ((System.Windows.Controls.Label)(target));
            return;
            case 14:
            this.lbonuspoznamka = ((System.Windows.Controls.Label)(target));
            return;
            case 15:
            this.obrico2 = ((System.Windows.Controls.Image)(target));
            return;
            case 16:
            this.lbonus2 = ((System.Windows.Controls.Label)(target));
            return;
            case 17:
            this.rectpodminka = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 18:
            this.textBpodminka = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
