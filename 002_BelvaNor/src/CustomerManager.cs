/*
 * Reads and writes the Customer table through DBManager with parameterised SQL. AddCustomer
 * inserts one row and returns the affected count; LogIn looks up a name by id and hashed password.
 */
namespace BelvaNor
{
	using System.Text;
	using System.Data.SqlClient;
	
	public class CustomerManager
	{
		public CustomerManager()
		{
		}

		public int AddCustomer(string id, string pass, string name, string email)
		{
			StringBuilder query = new StringBuilder();
			query.Append("insert into Customer(CustomerId, Pass, Name, Email) " 
				+ "values(@CustomerId, @Pass, @Name, @Email)");

			// Null arguments become empty strings, so every parameter always carries a value.
			SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@CustomerId", id ?? string.Empty),
				new SqlParameter("@Pass", pass ?? string.Empty),
				new SqlParameter("@Name", name ?? string.Empty),
				new SqlParameter("@Email", email ?? string.Empty)
			};

			DBManager dbManager = new DBManager();
			return dbManager.ExecuteSQL(query.ToString(), parameters);			
		}

		/// <summary>
		/// 로그인을 처리한다.
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="pass">비밀번호</param>
		/// <returns>성공시 고객 이름 실패시 null</returns>
		public string LogIn(string id, string pass)
		{
			StringBuilder query = new StringBuilder();

			query.Append("select Name from Customer where CustomerId=@CustomerId and Pass=@Pass");

			SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@CustomerId", id ?? string.Empty),
				new SqlParameter("@Pass", pass ?? string.Empty)
			};

			DBManager dbManager = new DBManager();
			SqlDataReader dr = dbManager.ExecuteReader(query.ToString(), parameters);
			string result = null;
			// Only the first matching row is read; if no row matches, the result stays null.
			if(dr.Read())
				result = dr["Name"].ToString();			
			// The reader was opened with CommandBehavior.CloseConnection, so closing it also
			// closes the connection DBManager opened.
			dr.Close();
			return result;
		}
	}
}
