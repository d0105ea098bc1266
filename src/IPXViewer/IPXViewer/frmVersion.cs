/*
 * Version dialog that fills its product and version labels from the executing assembly's metadata
 * when it is constructed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace IPXViewer
{
    public partial class frmVersion : Form
    {
        ///------------------------------------------------------------------------------------
        /// <summary>
        ///     コンストラクタ </summary>
        ///------------------------------------------------------------------------------------
        public frmVersion()
        {
            // The labels exist only after InitializeComponent has run, so it must come first.
            InitializeComponent();

            //製品名とバージョン
            var objAssembly = Assembly.GetExecutingAssembly();
            // The product name comes from the assembly's AssemblyProduct attribute.
            var objProduct = (AssemblyProductAttribute)Attribute.GetCustomAttribute(objAssembly, typeof(AssemblyProductAttribute));
            this.lblProductName.Text = objProduct.Product;
            this.lblVersion.Text = "Version " + objAssembly.GetName().Version.ToString();
        }
    }
}
