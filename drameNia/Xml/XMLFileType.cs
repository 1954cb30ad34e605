using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace drameNia.Xml
{
	#region Enumerations
	/// <summary>
	/// Possibly file IO formats
	/// </summary>
	public enum XMLFileType
	{
		/// <summary>
		/// File is normal XML human-readable document
		/// </summary>
		Document,

		/// <summary>
		/// File is a compact main-memory presentation of XML
		/// </summary>
		Binary,

		/// <summary>
		/// File is Crypted XML document
		/// </summary>
		Crypted
	}
	#endregion
}
