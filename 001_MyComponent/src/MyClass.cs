/*
 * Holds four fixed strings set by the constructor, returns one by zero-based index and exposes
 * their count.
 */
using System;

namespace MyComponent
{
    public class MyClass
    {
        string[] stringSet;

        public MyClass()
        {
            stringSet = new string[] { "첫번째 문자열", "두번째 문자열", "세번째 문자열", "네번째 문자열" };
        }

        public String getStringSet(int idx) {
            // Index 4 or -1 fails this check and reaches the throw.
            if (0 <= idx && idx < stringSet.Length)
                return stringSet[idx];
            throw new IndexOutOfRangeException(); //호출한 곳에 예외 강제 발생
        }

        public int getCount
        {
            get { return stringSet.Length; }
        }
    }
}
