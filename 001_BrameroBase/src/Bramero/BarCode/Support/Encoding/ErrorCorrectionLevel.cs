/*
 * Four error correction levels, numbered from L = 0 up to H = 3.
 */
namespace Bramero.BarCode.Support.Encoding
{
	public enum ErrorCorrectionLevel
	{
		L = 0,
		M = 1,
		Q = 2,
		H = 3
	}
}
