/*
 * A mobile page lists suppliers from the database and, when one is picked, shows that supplier's
 * products on a second form. On every load, Page_Load reads each supplier's id and company name
 * into PelneLia objects and binds them to the suppliers list. Picking an item raises
 * OnItemCommandSuppliers, which queries products for that item's value, writes them as text and
 * switches the active form. Errors in either step are shown in serverMessage instead of being
 * thrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Configuration;

namespace PelneLia
{
	/// <summary>
	/// Summary description for MobileWebForm1.
	/// </summary>
	public class MobileWebForm1 : System.Web.UI.MobileControls.MobilePage
	{
		protected System.Web.UI.MobileControls.List suppliers;
		protected System.Web.UI.MobileControls.Form SupplierListForm;
		protected System.Web.UI.MobileControls.Label instruct;
		protected System.Web.UI.MobileControls.Label message;
		protected System.Web.UI.MobileControls.Label lblSupplierID;
		protected System.Web.UI.MobileControls.Label lblCompanyname;
		protected System.Web.UI.MobileControls.TextView productsinfo;
		protected System.Web.UI.MobileControls.Form ProductsInfoForm;
		protected System.Web.UI.MobileControls.Label serverMessage;
	
		#region Web Form Designer generated code
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The connection is created outside the try so the finally block can close it even
			// when Open fails.
			SqlConnection mySqlConnection = new SqlConnection();
			try
			{
				mySqlConnection.ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];
				mySqlConnection.Open();
				SqlCommand mySqlCommand = new SqlCommand("select supplierid, companyname from suppliers", mySqlConnection);
				SqlDataReader mySqlDataReader;
				string myID = "";
				string myName = "";
				ArrayList supplierlist = new ArrayList();
				
				// Create a PelneLia object for each supplier in turn, adding it to the arraylist
				mySqlDataReader = mySqlCommand.ExecuteReader();
				while (mySqlDataReader.Read())
				{
					// GetInt32 needs supplierid to be an integer column, and the number is kept as
					// a string: 7 becomes "7".
					myID = mySqlDataReader.GetInt32(0).ToString();
					myName = mySqlDataReader.GetString(1);
					supplierlist.Add(new PelneLia(myID, myName));
				}
				mySqlDataReader.Close();
				suppliers.DataSource = supplierlist;
				suppliers.DataBind();
			}
			catch(Exception w)
			{
				serverMessage.Text = w.Message;
			}
			finally
			{
				mySqlConnection.Close();
			}

		}
		
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load and ItemCommand handlers
			// are attached before the page raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.suppliers.ItemCommand += new System.Web.UI.MobileControls.ListCommandEventHandler(this.OnItemCommandSuppliers);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		protected void OnItemCommandSuppliers(Object sender, System.Web.UI.MobileControls.ListCommandEventArgs e)
		{
			string supplierID = e.ListItem.Value;
			string Companyname = e.ListItem.Text;
			// No separator is added, so supplier "3" shows as "supplier3".
			lblSupplierID.Text = "supplier" + supplierID;
			lblCompanyname.Text = "name" + Companyname;

			SqlConnection mySqlConnection = new SqlConnection();
			try
			{
				mySqlConnection.ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];
				mySqlConnection.Open();
				SqlCommand mySqlCommand;
				SqlDataReader mySqlDataReader;
				string commandString = "select productid, productname, contactname ";
						commandString += "from Products as p "; 
				commandString += "inner join suppliers as s on ";
				commandString += "p.supplierid = s.supplierid ";
				commandString += "where s.supplierid=@supplierid ";
				commandString += "order by productid DESC";

				mySqlCommand = new SqlCommand(commandString, mySqlConnection);
				// The id is bound as a parameter rather than joined into the SQL text.
				mySqlCommand.Parameters.Add(new SqlParameter("@supplierid", supplierID));
				mySqlDataReader = mySqlCommand.ExecuteReader();
				string myID = "";
				string myName = "";
				string myContact = "";
				string result = "";

				// Each row adds a newline before its fields, so the text starts with "\n". For
				// example, product 5 "Tea" with contact "Ann" gives "\nid = 5 name = Tea contact =
				// Ann". With no rows the text is empty, but the form still switches.
				while(mySqlDataReader.Read())
				{
					myID = mySqlDataReader.GetInt32(0).ToString();
					myName = mySqlDataReader.GetString(1);
					myContact = mySqlDataReader.GetString(2);
					result += "\n";
					result += "id = " + myID;
					result += " name = " + myName;
					result += " contact = " + myContact;
				}      
				productsinfo.Text = result;
				// If reading throws, this line is skipped and the supplier list stays active.
				this.ActiveForm = ProductsInfoForm;
				mySqlDataReader.Close();
			}
			catch(Exception w)
			{
				serverMessage.Text = w.Message;
			}     
			finally
			{
				mySqlConnection.Close();
			}
		}
    

		#endregion
	}

	/// <summary>
	/// Holds one supplier row as strings for data binding: companyid from pelneliaid, companyname
	/// from pelnelianame.
	/// </summary>
	public class PelneLia
	{
		/// <summary>
		/// Both fields are set only in the constructor and have no setters, so a PelneLia cannot
		/// change after it is built.
		/// </summary>
		private string pelneliaid;
		private string pelnelianame;
		public PelneLia(string id, string name)
		{
			pelneliaid = id;
			pelnelianame = name;
		}
		public string companyid
		{
			get{ return pelneliaid; }
		}
		public string companyname
		{
			get{ return pelnelianame; }
		}
	}
}
