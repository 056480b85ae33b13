namespace BelvaNor
{
	public partial class ShowCart
	{
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// </summary>
		private void InitializeComponent()
		{
			this.updateCart.Click += new System.EventHandler(this.updateCart_Click);
			this.orderProduct.Click += new System.EventHandler(this.orderProduct_Click);
		}
	}
}
