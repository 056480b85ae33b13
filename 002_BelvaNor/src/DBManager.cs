namespace BelvaNor
{
	using System.Configuration;

	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;

	/// <summary>
	/// 데이터베이스 접근을 관리하는 클래스.
	/// </summary>
	public class DBManager
	{
		/// <summary>
		/// Open replaces conn on every call, while a reader returned earlier keeps its own
		/// connection.
		/// </summary>
		private SqlConnection conn;

		/// <summary>
		/// 데이터베이스 연결을 연다. 
		/// </summary>		
		private void Open()
		{
			// The connection string is read from the appSettings key "ConnectionString" on every
			// open.
			conn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionString"]);
			conn.Open();
		}

		/// <summary>
		/// 데이터베이스 연결을 닫는다. 
		/// </summary>		
		private void Close()
		{
			conn.Close();
		}

		/// <summary>
		/// SQL 문을 실행한다. 
		/// 
		/// insert, update, delete 등의 명령을 실행할 때 사용한다. 
		/// 영향을 받은 행의 수를 반환한다. 
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <returns>영향을 받은 행의 수.</returns>
		public int ExecuteSQL(string sql)
		{
			Open();
			int result;
			SqlCommand cmd = new SqlCommand(sql, conn);
			result =  cmd.ExecuteNonQuery();
			Close();			
			return result;
		}

		/// <summary>
		/// 매개변수를 사용하는 SQL 문을 실행한다. 
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <param name="parameters">SQL문의 매개변수.</param>
		/// <returns>영향을 받은 행의 수.</returns>
		public int ExecuteSQL(string sql, SqlParameter[] parameters)
		{
			Open();
			int result;
			SqlCommand cmd = new SqlCommand(sql, conn);
			// The try/finally closes the connection even when the statement throws.
			cmd.Parameters.AddRange(parameters);
			try
			{
				result =  cmd.ExecuteNonQuery();
			}
			finally
			{
				Close();			
			}
			return result;
		}

		/// <summary>
		/// SQL 문을 실행한다. 
		/// 
		/// select 명령을 실행할 때 사용한다. 
		/// 실행 결과는 SqlDataReader로 설정되어 반환된다.
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <returns>실해 결과를 담고 있는 SqlDataReader 객체.</returns>
		public SqlDataReader ExecuteReader(string sql)
		{
			Open();
			SqlCommand cmd = new SqlCommand(sql, conn);			
			// CloseConnection ties the connection to the reader. The caller must close the reader
			// to release the connection.
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// 매개변수를 사용하는 select 명령을 실행한다. 
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <param name="parameters">SQL문의 매개변수.</param>
		/// <returns>실행 결과를 담고 있는 SqlDataReader 객체.</returns>
		public SqlDataReader ExecuteReader(string sql, SqlParameter[] parameters)
		{
			Open();
			SqlCommand cmd = new SqlCommand(sql, conn);			
			cmd.Parameters.AddRange(parameters);
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// SQL 문을 실행한다. 
		/// 
		/// select 를 실행할 때 사용한다. 
		/// 실행 결과는 DataSet로 설정되어 반환된다.
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <returns>실해 결과를 담고 있는 DataSet 객체.</returns>
		public DataSet GetDataSet(string sql)
		{
			Open();	
			SqlDataAdapter da = new SqlDataAdapter();
			da.SelectCommand = new SqlCommand(sql, conn);
			DataSet ds = new DataSet();
			// Fill uses the connection already opened here and leaves it open, so the Close below
			// is required.
			da.Fill(ds);
			Close();
			return ds;
		}

		/// <summary>
		/// 매개변수를 사용하는 select 명령을 실행한다. 
		/// </summary>
		/// <param name="sql">실행할 SQL문.</param>
		/// <param name="parameters">SQL문의 매개변수.</param>
		/// <returns>실행 결과를 담고 있는 DataSet 객체.</returns>
		public DataSet GetDataSet(string sql, SqlParameter[] parameters)
		{
			Open();	
			SqlDataAdapter da = new SqlDataAdapter();
			da.SelectCommand = new SqlCommand(sql, conn);
			da.SelectCommand.Parameters.AddRange(parameters);
			DataSet ds = new DataSet();
			da.Fill(ds);
			Close();
			return ds;
		}
	}
}
