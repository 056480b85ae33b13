using System;
using MyComponent;

namespace MyComponentExample
{
	/// <summary>
	/// Prints every string of MyClass, then shows what an index past the end does.
	/// </summary>
	class Program
	{
		static void Main()
		{
			MyClass myClass = new MyClass();
			Console.WriteLine("getCount = " + myClass.getCount);
			for (int i = 0; i < myClass.getCount; i++)
				Console.WriteLine(i + ": " + myClass.getStringSet(i));
			try
			{
				myClass.getStringSet(myClass.getCount);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine(myClass.getCount + ": " + e.GetType().FullName + ": " + e.Message);
			}
		}
	}
}
