namespace BelvaNor
{
	public abstract partial class C_Search
	{
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
			this.search.Click += new System.EventHandler(this.search_Click);
		}
	}
}
