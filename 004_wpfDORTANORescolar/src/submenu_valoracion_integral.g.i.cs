#pragma warning disable 1591

namespace wpf_DORTANOR_escolar {
    
    
    /// <summary>
    /// submenu_valoracion_integral
    /// </summary>
    public partial class submenu_valoracion_integral : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 8 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label label45;
        
        #line default
        #line hidden
        
        
        #line 9 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label lblExperto;
        
        #line default
        #line hidden
        
        
        #line 10 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label label46;
        
        #line default
        #line hidden
        
        
        #line 11 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label lblEscuelaCS;
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.GroupBox gbDatosNiños;
        
        #line default
        #line hidden
        
        
        #line 27 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Grid MainGrid;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label lblNombre;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Button btnBuscarFiltroNombre;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.TextBox txtNombre;
        
        #line default
        #line hidden
        
        
        #line 36 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label lblaPaterno;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.TextBox txtPaterno;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Label lblaMaterno;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.TextBox txtMaterno;
        
        #line default
        #line hidden
        
        
        #line 46 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Button btnBuscarFiltroPaterno;
        
        #line default
        #line hidden
        
        
        #line 47 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Button btnBuscarFiltroMaterno;
        
        #line default
        #line hidden
        
        
        #line 56 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.TextBlock txtTitulo;
        
        #line default
        #line hidden
        
        
        #line 65 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Button btnAnterior;
        
        #line default
        #line hidden
        
        
        #line 89 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.DataGrid dataGridBusqueda;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\submenu_valoracion_integral.xaml"
        internal System.Windows.Controls.Button btnBuscar;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/wpf_DORTANOR_escolar;component/submenu_valoracion_integral.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\submenu_valoracion_integral.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            this.label45 = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.lblExperto = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.label46 = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.lblEscuelaCS = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.gbDatosNiños = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 7:
            this.MainGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 8:
            this.lblNombre = ((System.Windows.Controls.Label)(target));
            return;
            case 9:
            this.btnBuscarFiltroNombre = ((System.Windows.Controls.Button)(target));
            
            #line 31 "..\..\..\submenu_valoracion_integral.xaml"
            this.btnBuscarFiltroNombre.Click += new System.Windows.RoutedEventHandler(this.btnBuscarFiltroNombre_Click);
            
            #line default
            #line hidden
            return;
            case 10:
            this.txtNombre = ((System.Windows.Controls.TextBox)(target));
            
            #line 33 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtNombre.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtNombre_PreviewTextInput);
            
            #line default
            #line hidden
            
            #line 34 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtNombre.LostFocus += new System.Windows.RoutedEventHandler(this.txtNombre_LostFocus);
            
            #line default
            #line hidden
            return;
            case 11:
            this.lblaPaterno = ((System.Windows.Controls.Label)(target));
            return;
            case 12:
            this.txtPaterno = ((System.Windows.Controls.TextBox)(target));
            
            #line 38 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtPaterno.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtPaterno_PreviewTextInput);
            
            #line default
            #line hidden
            
            #line 39 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtPaterno.LostFocus += new System.Windows.RoutedEventHandler(this.txtPaterno_LostFocus);
            
            #line default
            #line hidden
            return;
            case 13:
            this.lblaMaterno = ((System.Windows.Controls.Label)(target));
            return;
            case 14:
            this.txtMaterno = ((System.Windows.Controls.TextBox)(target));
            
            #line 44 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtMaterno.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtMaterno_PreviewTextInput);
            
            #line default
            #line hidden
            
            #line 45 "..\..\..\submenu_valoracion_integral.xaml"
            this.txtMaterno.LostFocus += new System.Windows.RoutedEventHandler(this.txtMaterno_LostFocus);
            
            #line default
            #line hidden
            return;
            case 15:
            this.btnBuscarFiltroPaterno = ((System.Windows.Controls.Button)(target));
            
            #line 46 "..\..\..\submenu_valoracion_integral.xaml"
            this.btnBuscarFiltroPaterno.Click += new System.Windows.RoutedEventHandler(this.btnBuscarFiltroPaterno_Click);
            
            #line default
            #line hidden
            return;
            case 16:
            this.btnBuscarFiltroMaterno = ((System.Windows.Controls.Button)(target));
            
            #line 47 "..\..\..\submenu_valoracion_integral.xaml"
            this.btnBuscarFiltroMaterno.Click += new System.Windows.RoutedEventHandler(this.btnBuscarFiltroMaterno_Click);
            
            #line default
            #line hidden
            return;
            case 17:
            this.txtTitulo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.btnAnterior = ((System.Windows.Controls.Button)(target));
            
            #line 65 "..\..\..\submenu_valoracion_integral.xaml"
            this.btnAnterior.Click += new System.Windows.RoutedEventHandler(this.btnSalir_Click);
            
            #line default
            #line hidden
            return;
            case 19:
            this.dataGridBusqueda = ((System.Windows.Controls.DataGrid)(target));
            
            #line 89 "..\..\..\submenu_valoracion_integral.xaml"
            this.dataGridBusqueda.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.dataGridBusqueda_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 20:
            this.btnBuscar = ((System.Windows.Controls.Button)(target));
            
            #line 102 "..\..\..\submenu_valoracion_integral.xaml"
            this.btnBuscar.Click += new System.Windows.RoutedEventHandler(this.btnBuscar_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
