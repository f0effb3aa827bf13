using System;

namespace JaldaNex.J1587.FilterBlock
{
	/// <summary>
	/// Base class for all parameter filter properties
	/// </summary>
	internal abstract class ParameterFilterProperty : FilterProperty
	{
		/// <summary>
		/// The owner
		/// </summary>
		protected IConfiguredParameterFilter mOwner;
		
		/// <summary>
		/// Constructs a property with contructor parameters
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		/// <param name="type"></param>
		/// <param name="ro"></param>
		protected ParameterFilterProperty (INetworkDictionary networkDictionary, IConfiguredParameterFilter owner, FilterColType type, bool ro)
			: base (networkDictionary, ParameterColumnInfoMap.Instance ().Get (type), ro)
		{
			// The owner may be null, as ParameterFilterPropertyEmpty passes null; only subclasses
			// that read mOwner in their constructors require a non-null owner.
			mOwner = owner;
		}

		/// <summary>
		/// Getter for filter
		/// </summary>
		public IConfiguredParameterFilter Filter
		{
			get 
			{
				return mOwner;
			}
		}
	}

	/// <summary>
	/// Empty filter property
	/// </summary>
	internal class ParameterFilterPropertyEmpty : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs a property based on the type passed in
		/// </summary>
		/// <param name="type"></param>
		public ParameterFilterPropertyEmpty (FilterColType type)
			: base (null, null, type, true)
		{}
	}
	
	/// <summary>
	/// The Enabled flag
	/// </summary>
	internal class ParameterFilterPropertyEnabled : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyEnabled (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterEnabled, false)
		{
			// The cell shows the localized yes/no text rather than the raw bool, so it round-trips
			// through the setter's comparison below.
			mValue = mOwner.Enabled ? TextResources.TEXT_YES : TextResources.TEXT_NO;
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value 
		{
			set 
			{
				// Any text other than exactly TEXT_YES, including null or a differently cased
				// word, disables the filter.
				mOwner.Enabled = value == TextResources.TEXT_YES;
				// The displayed value is read back from the owner so the cell always reflects what
				// the owner actually stored.
				mValue = mOwner.Enabled ? TextResources.TEXT_YES : TextResources.TEXT_NO;
			}
		}
	}
	
	/// <summary>
	/// The Channel column
	/// </summary>
	internal class ParameterFilterPropertyChannel : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyChannel (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterChannel, false)
		{
			 // The initial text carries a "J1708 " prefix, but the setter stores only the bare
			 // channel string, so the cell text changes form after the first edit.
			 mValue = "J1708 " + Utils.GetChannelStrFromInt (mOwner.Channel);
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value
		{
			set 
			{
				// The incoming text is parsed back to a channel number; the owner's value, not the
				// raw input, decides what is shown next.
				mOwner.Channel = Utils.GetChannelFromString (value);
				mValue = Utils.GetChannelStrFromInt (mOwner.Channel);
			}
		}       
	}

	/// <summary>
	/// The Database property
	/// </summary>
	internal class ParameterFilterPropertyDatabase : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyDatabase (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterDatabase, true)
		{
			mValue = mOwner.Database;
		}
	}

	/// <summary>
	/// The Name property
	/// </summary>
	internal class ParameterFilterPropertyName : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyName (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterName, true)
		{
			// The cast result is used without a null check, so ConfigEvent must be an
			// IConfiguredJ1587Parameter or this throws.
			IConfiguredJ1587Parameter obj = mOwner.ConfigEvent as IConfiguredJ1587Parameter;
			// The name is shown only when the parameter has a database name; otherwise the cell
			// stays empty.
			mValue = obj.DatabaseName != "" ? obj.Name : "";
		}
	}

	/// <summary>
	/// The Parameter property
	/// </summary>
	internal class ParameterFilterPropertyParameter : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyParameter (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterId, false)
		{
			mValue = mOwner.ParameterText; 
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value
		{
			set 
			{
				// The owner may normalize or reject the text, so the cell is refreshed from the
				// owner instead of keeping the typed value.
				mOwner.ParameterText = value;
				mValue = mOwner.ParameterText;
			}
		}
	}
	
	/// <summary>
	/// The Page property
	/// </summary>
	internal class ParameterFilterPropertyPage : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertyPage (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterPage, owner.PageText.Contains ("-"))
		{
			// The cell is read-only whenever the page text contains "-", and that is decided once
			// at construction, so later page edits do not change it.
			mValue = mOwner.PageText; 
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value
		{
			set 
			{
				// Writing through the owner and reading back keeps the cell in step with however
				// the owner interprets the text.
				mOwner.PageText = value;
				mValue = mOwner.PageText;
			}
		}
	}

	/// <summary>
	/// The Source Address property
	/// </summary>
	internal class ParameterFilterPropertySrcAddr : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertySrcAddr (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterSrcAddr, owner.SrcDisp != "*")
		{
			// The address is editable only while SrcDisp is "*"; that is fixed when the property
			// is built.
			mValue = mOwner.SrcAddrText; 
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value
		{
			set 
			{
				// The stored text is read back so the cell shows the owner's form of the address.
				mOwner.SrcAddrText = value;
				mValue = mOwner.SrcAddrText;
			}
		}
	}

	/// <summary>
	/// The Source Name property
	/// </summary>
	internal class ParameterFilterPropertySrcDisp : ParameterFilterProperty
	{
		/// <summary>
		/// Constructs the property from contructor arguments
		/// </summary>
		/// <param name="networkDictionary"></param>
		/// <param name="owner"></param>
		public ParameterFilterPropertySrcDisp (INetworkDictionary networkDictionary, 
			IConfiguredParameterFilter owner)
			: base (networkDictionary, owner, FilterColType.ParameterSrcDisp, false)
		{
			mValue = mOwner.SrcDispText; 
		}
		
		/// <summary>
		/// Setter for value
		/// </summary>
		public override string Value
		{
			set 
			{
				// Editing the source display text does not update the read-only state of an
				// existing source address property; that needs a new property.
				mOwner.SrcDispText = value;
				mValue = mOwner.SrcDispText;
			}
		}
	}
}
