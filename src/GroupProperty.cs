using System;
using System.Xml.Linq;

namespace SOLLAVEX.Configuration
{
	/// <summary>
	/// This class consists of attribute tags that specify the properties of the configuration in class <see cref="Group"/>.
	/// </summary>
	public class OMGroupPropertyInterfaceAttribute : OMMainInterfaceAttribute
	{
		/// <summary>
		/// In call of GroupPropertyInterface, the new instance is created by the owning <see cref="Group"/>.
		/// </summary>
		public override IOMSnapshot CreateInstance(XElement xmlNode, IOMSnapshot owner, SerializationExtension.Context context) =>
		  context.CreateAdjustedInstance(() => ((Group)owner).CreateProperty(), xmlNode, owner);
		
		/// <summary>
		/// In call of GroupPropertyInterface, the new array is stored in the owner (no elements are contained in it, because all elements of array are changed by GroupsPropertyInterface). That's why <code>AttachOnSave(...)</code> is called.
		/// </summary>
		public override IOMSnapshot[] CreateArray(XElement array, IOMSnapshot owner, SerializationExtension.Context context)
		{
			// The array built by the base class goes to the owner through AttachOnSave rather than
			// back to the loader. Each element is built separately by CreateInstance through the
			// owning Group, so the loader gets no array to fill here.
			owner.AttachOnSave(base.CreateArray(array, owner, context));
			// Returning null tells the caller that the owner already holds the array. A non-null
			// result would give the loader a second list next to the one attached to the owner.
			return null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public OMGroupPropertyInterfaceAttribute() : base(true) { }
	}

	/// <summary>
	/// This is an interface for <see cref="Group"/> properties.
	/// </summary>
	[OMGroupPropertyInterface]
	public interface GroupProperty : IOMStorable, IOMRemovable
	{
		/// <summary>
		/// Specifies the Description of this property
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Specifies the Name of this property
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Specifies the Type of data held in this property
		/// </summary>
		public PropertyType Type { get; set; }
		/// <summary>
		/// Specifies the Value of this property as a string
		/// </summary>
		public string Value { get; set; }
	}
}
