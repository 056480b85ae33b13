namespace BelvaNor
{
	public abstract partial class C_Category
	{
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
		}
	}
}
