public partial class Shop
{
	/// <summary>
	/// Same order as the Planes, Extras and Coins tabs put into shop.reiter.
	/// </summary>
	public enum ShopType { PLANES, EXTRAS, COINS }
}
