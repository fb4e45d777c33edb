// Stand-in for the OpenIAB billing plug-in: purchases are unpaid unless a test sets paid.
namespace OnePF
{
	public static class OpenIAB
	{
		public static bool paid;
		public static bool purchaseProduct(string sku) => paid;
	}
}
