/*
 * Checks that MyClass reports four strings, returns them for indexes 0 to 3, and throws
 * IndexOutOfRangeException one step outside that range on each side.
 */
using System;
using MyComponent;
using Xunit;

namespace Tests
{
	public class MyComponentTests
	{
		[Fact]
		public void ValidIndexesGiveTheFourStringsAndOthersThrow()
		{
			MyClass myClass = new MyClass();
			Assert.Equal(4, myClass.getCount);
			Assert.Equal(new[] { "첫번째 문자열", "두번째 문자열", "세번째 문자열", "네번째 문자열" },
				new[] { myClass.getStringSet(0), myClass.getStringSet(1), myClass.getStringSet(2), myClass.getStringSet(3) });
			Assert.Throws<IndexOutOfRangeException>(() => myClass.getStringSet(4));
			Assert.Throws<IndexOutOfRangeException>(() => myClass.getStringSet(-1));
		}
	}
}
