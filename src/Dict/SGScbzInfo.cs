/*
 * Plain data holder with five string properties and one boolean flag, no logic or validation.
 */
namespace Selrivik.EbidFile.Dict
{
	public class SGScbzInfo
	{
		public string Code { get; set; }
		public string Category { get; set; }
		public string Source { get; set; }

		public string Remark { get; set; }

		public string ReferenceDocument { get; set; }


		/// <summary>
		/// Defaults to false until a caller sets it.
		/// </summary>
		public bool isHave { get; set; }
	}
}
