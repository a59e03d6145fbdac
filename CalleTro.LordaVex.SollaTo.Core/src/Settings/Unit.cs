/*
 * Base for numbered, nameable units. A custom name is kept only when it differs from the
 * translated default, so an empty serialized name means use the default, and that default follows
 * the current language.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CalleTro.LordaVex.SollaTo.Core.Resources;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public abstract class Unit
	{
		[DataMember]
		public int Number { get; protected set; }

		[IgnoreDataMember]
		[XmlIgnore]
		private string name;

		[DataMember]
		public string NameSerialization
		{
			get { return HasDefaultName ? string.Empty : Name; }
			set
			{
				if (value == string.Empty)
				{
					ResetToDefaultName();
				}
				else
				{
					Name = value;
				}
			}
		}
		[IgnoreDataMember]
		[XmlIgnore]
		public string Name
		{
			// Assigning null or the exact default text clears the custom name, so typing the
			// default keeps HasDefaultName true.
			get { return name != null ? name : DefaultName; }
			set
			{
				name = value;
				if (name == null || name.Equals(DefaultName))
				{
					name = null;
				}
			}
		}

		[XmlIgnore]
		[IgnoreDataMember]
		public bool HasDefaultName
		{
			get { return name == null; }
		}

		public void ResetToDefaultName()
		{
			name = null;
		}

		[IgnoreDataMember]
		[XmlIgnore]
		public Language Language { get; set; }

		[XmlIgnore]
		[IgnoreDataMember]
		public string DefaultName
		{
			get
			{
				var culture = Language != null ? Language.CultureInfo : Translations.Culture;
				// Builds the resource key from the runtime type name and number, so a Group with
				// Number 3 looks up NameGroup3; the result is then upper-cased.
				return Translations.ResourceManager.GetString("Name" + GetType().Name + Number, culture).ToUpper();
			}
		}
	}
}
