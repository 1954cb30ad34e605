#region Using Directives

using System.Xml.Serialization;

using XmlDescriptors.XmlDefinitions.Enumerators;

#endregion

namespace XmlDescriptors.XmlDefinitions {
	#region Version [x.xx]

	#region Tag and Attribute Labels

	#endregion

    #region Root Element Types

    #endregion

	#region Enumerators

	#endregion

	#region Element Types

	#endregion

	#endregion
}
