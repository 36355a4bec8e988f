// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): only receipts issued by the stand-in store
// verify; the store keys passed in are not read.
using System;

namespace UnityEngine.Purchasing.Security
{
	public interface IPurchaseReceipt
	{
		string productID { get; }
		string transactionID { get; }
	}

	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message)
		{
		}
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			if (unityIAPReceipt == null || !UnityPurchasing.issuedReceipts.TryGetValue(unityIAPReceipt, out var issued))
			{
				throw new IAPSecurityException("Receipt not issued by this store");
			}
			return new IPurchaseReceipt[] { new Receipt(issued.productID, issued.transactionID) };
		}

		private class Receipt : IPurchaseReceipt
		{
			public Receipt(string productID, string transactionID)
			{
				this.productID = productID;
				this.transactionID = transactionID;
			}

			public string productID { get; }
			public string transactionID { get; }
		}
	}

	// Stand-ins for the store key classes the Unity IAP obfuscator generates into a project: no key is held here, since
	// the stand-in validator reads none.
	public static class GooglePlayTangle
	{
		public static byte[] Data() => Array.Empty<byte>();
	}

	public static class AppleTangle
	{
		public static byte[] Data() => Array.Empty<byte>();
	}
}
