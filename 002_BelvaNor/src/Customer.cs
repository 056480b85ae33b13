/*
 * Plain field holder for one customer's id, name, email and password value.
 */
namespace BelvaNor
{
	public class Customer
	{
		public string CustomerId;
		public string Name;
		public string Email;
		public string Pass;

		public Customer()
		{
			
		}
	}
}
