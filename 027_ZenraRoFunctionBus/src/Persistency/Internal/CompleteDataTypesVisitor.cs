/*
 * Completes a loaded function bus library by filling in data-type details left unset, walking it
 * as a library visitor. Visit(IFunctionBusLibrary) must run first, because it stores the library
 * that semantic data types later need to compute their physical value type. Encodings get non-null
 * bounds, units and display text. Semantic data types get a physical type, default min/max values
 * and full-range encoding bounds. Data-type properties get getter/setter prototypes, found or
 * created in a hidden prototypes subnamespace. A PDU's namespace is copied onto its signal groups.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
	#region CompleteDataTypesVisitor

	internal sealed class CompleteDataTypesVisitor : LibraryVisitor
	{
		/// <summary>
		/// Library being visited, set in Visit(IFunctionBusLibrary); it stays null if a semantic
		/// data type is visited before any library.
		/// </summary>
		private IFunctionBusLibrary mLibrary;

		public CompleteDataTypesVisitor(List<IAdditionalPersistencyProvider> providers)
			: base(providers, null)
		{

		}

		public override void Visit(IFunctionBusLibrary node)
		{
			// Stored before descending so that every nested visit, including CalculatePhysDataType
			// for semantic data types, sees this library.
			mLibrary = node;
			base.Visit(node);
		}

		/// <summary>
		/// Replaces a missing or Undefined bound with the extreme value of the base type; only
		/// Float and Integer tags are handled, and any other tag leaves the bounds as they are.
		/// Integers use 64-bit limits when BitCount exceeds 32, else 32-bit limits, so an unsigned
		/// 16-bit type gets 0..UInt32.MaxValue and a signed 40-bit type gets
		/// Int64.MinValue..Int64.MaxValue.
		/// </summary>
		private void FixEncodingBounds(IEncoding node, IDataType baseDataType)
		{
			base.Visit(node);
			if (node.LowerBound == null || node.LowerBound.ValueType == VariantType.Undefined)
			{
				switch(baseDataType.TypeTag)
				{
					case DataTypeType.Float:
						node.LowerBound = new Variant(Double.MinValue);
						break;
					case DataTypeType.Integer:
						IIntegerDataType integerDataType = (IIntegerDataType)baseDataType;
						if(integerDataType.IsSigned)
						{
							if (integerDataType.BitCount > 32)
							{
								node.LowerBound = new Variant(Int64.MinValue);
							}
							else
							{
								node.LowerBound = new Variant(Int32.MinValue);
							}
						}
						else
						{
							if (integerDataType.BitCount > 32)
							{
								node.LowerBound = new Variant(UInt64.MinValue);
							}
							else
							{
								node.LowerBound = new Variant(UInt32.MinValue);
							}
						}
						break;
				}
			}
			// Same rule as for the lower bound, applied independently, so an encoding may keep an
			// explicit lower bound while its upper bound is widened.
			if (node.UpperBound == null || node.UpperBound.ValueType == VariantType.Undefined)
			{
				switch (baseDataType.TypeTag)
				{
					case DataTypeType.Float:
						node.UpperBound = new Variant(Double.MaxValue);
						break;
					case DataTypeType.Integer:
						IIntegerDataType integerDataType = (IIntegerDataType)baseDataType;
						if (integerDataType.IsSigned)
						{
							if (integerDataType.BitCount > 32)
							{
								node.UpperBound = new Variant(Int64.MaxValue);
							}
							else
							{
								node.UpperBound = new Variant(Int32.MaxValue);
							}
						}
						else
						{
							if (integerDataType.BitCount > 32)
							{
								node.UpperBound = new Variant(UInt64.MaxValue);
							}
							else
							{
								node.UpperBound = new Variant(UInt32.MaxValue);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Leaves both bounds non-null after this visit by substituting a default-constructed
		/// Variant for a null bound.
		/// </summary>
		public override void Visit(IEncoding node)
		{
			base.Visit(node);
			if (node.LowerBound == null)
			{
				node.LowerBound = new Variant();
			}
			if (node.UpperBound == null)
			{
				node.UpperBound = new Variant();
			}

		}

		public override void Visit(ILinearEncoding node)
		{
			base.Visit(node);
			if (node.Unit == null)
			{
				node.Unit = string.Empty;
			}
		}

		public override void Visit(ITextualEncoding node)
		{
			base.Visit(node);
			// A null, empty or whitespace-only display value falls back to the textual value.
			if (string.IsNullOrWhiteSpace(node.DisplayValue))
			{
				node.DisplayValue = node.TextualValue;
			}
		}

		public override void Visit(IBitFieldElement node)
		{
			base.Visit(node);
			if (string.IsNullOrWhiteSpace(node.DisplayValue))
			{
				node.DisplayValue = node.TextualValue;
			}
		}

		public override void Visit(ISemanticDataType node)
		{
			base.Visit(node);
			// With only a raw type set, the raw type also serves as the implementation type, and
			// raw-to-phys encodings are reused as impl-to-phys encodings when those are absent.
			if (node.DataType == null && node.RawValueDataType != null)
			{
				node.DataType = node.RawValueDataType;
				if (node.NumericProperties != null && node.NumericProperties.RawToPhysEncodings != null && node.NumericProperties.ImplToPhysEncodings == null)
				{
					node.NumericProperties.ImplToPhysEncodings = node.NumericProperties.RawToPhysEncodings;
				}
			}
			// Default that stays in effect (possibly null) when DataType is null; otherwise it is
			// replaced by the computed type below.
			node.PhysValueDataType = node.DataType;
			if (node.DataType != null)
			{
				ILinearEncodings conversionToPhys = null;
				ILinearEncodings conversionToRaw = null;
				if (node.NumericProperties != null && node.NumericProperties.ImplToPhysEncodings != null)
				{
					conversionToPhys = node.NumericProperties.ImplToPhysEncodings.LinearEncodings;
				}
				if (node.NumericProperties != null && node.NumericProperties.RawToPhysEncodings != null)
				{
					conversionToRaw = node.NumericProperties.RawToPhysEncodings.LinearEncodings;
				}
				// Either conversion may be null here when the matching encodings or their linear
				// part are missing.
				node.PhysValueDataType = EditingHelpers.CalculatePhysDataType(mLibrary, node.DataType, node.RawValueDataType, conversionToPhys, conversionToRaw);
				if (node.DataType != null && node.NumericProperties != null)
				{
					// Missing MinValue becomes 0 or 0.0 depending on the computed physical type;
					// missing MaxValue then takes MinValue, so with both unset the range is 0..0.
					bool isFloat = (node.PhysValueDataType.TypeTag == DataTypeType.Float);
					if (node.NumericProperties.MinValue == null)
					{
						node.NumericProperties.MinValue = (isFloat ? new Variant(0.0) : new Variant(0));
					}
					if (node.NumericProperties.MaxValue == null)
					{
						node.NumericProperties.MaxValue = node.NumericProperties.MinValue;
					}
				}
				// Impl-to-phys encodings are bounded by the implementation type, raw-to-phys ones
				// by the raw type, and the latter only when a raw type exists.
				if (node.NumericProperties != null && node.NumericProperties.ImplToPhysEncodings != null)
				{
					if (node.NumericProperties.ImplToPhysEncodings.LinearEncodings != null)
					{
						foreach(var linearEncoding in node.NumericProperties.ImplToPhysEncodings.LinearEncodings.Encodings)
						{
							FixEncodingBounds(linearEncoding, node.DataType);
						}
					}
					if (node.NumericProperties.ImplToPhysEncodings.TextualEncodings != null)
					{
						foreach (var textualEncoding in node.NumericProperties.ImplToPhysEncodings.TextualEncodings.Encodings)
						{
							FixEncodingBounds(textualEncoding, node.DataType);
						}
					}
				}
				if (node.NumericProperties != null && node.NumericProperties.RawToPhysEncodings != null && node.RawValueDataType != null)
				{
					if (node.NumericProperties.RawToPhysEncodings.LinearEncodings != null)
					{
						foreach (var linearEncoding in node.NumericProperties.RawToPhysEncodings.LinearEncodings.Encodings)
						{
							FixEncodingBounds(linearEncoding, node.RawValueDataType);
						}
					}
					if (node.NumericProperties.RawToPhysEncodings.TextualEncodings != null)
					{
						foreach (var textualEncoding in node.NumericProperties.RawToPhysEncodings.TextualEncodings.Encodings)
						{
							FixEncodingBounds(textualEncoding, node.RawValueDataType);
						}
					}
				}
			}
		}

		/// <summary>
		/// A getter fits only if it is a function prototype, is not one-way, returns exactly the
		/// property's type and takes no parameters.
		/// </summary>
		private bool IsFittingGetterPrototype(IDataTypeProperty node, IDataType dt)
		{
			if (dt.TypeTag != DataTypeType.FunctionPrototype)
			{
				return false;
			}
			IFunctionPrototype prototype = (IFunctionPrototype)dt;
			if (prototype.IsOneWay)
			{
				return false;
			}
			if (!prototype.Result.IsEqualType(node.DataType))
			{
				return false;
			}

			if (prototype.Parameters.Size != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A setter fits only with exactly one non-optional In parameter of the property's type,
		/// plus either a Null result type or a non-one-way result equal to the property's type.
		/// </summary>
		private bool IsFittingSetterPrototype(IDataTypeProperty node, IDataType dt)
		{
			if (dt.TypeTag != DataTypeType.FunctionPrototype)
			{
				return false;
			}
			IFunctionPrototype prototype = (IFunctionPrototype)dt;
			if (prototype.Parameters.Size != 1)
			{
				return false;
			}
			if (!prototype.Parameters.GetElement(0).DataType.IsEqualType(node.DataType))
			{
				return false;
			}
			if (prototype.Parameters.GetElement(0).Direction != ParameterDirection.In)
			{
				return false;
			}
			if (prototype.Parameters.GetElement(0).IsOptional)
			{
				return false;
			}
			// A Null result type is accepted here whatever IsOneWay says.
			if (prototype.Result.DataType != null && prototype.Result.DataType.TypeTag == DataTypeType.Null)
			{
				return true;
			}
			// no-void prototype
			if(prototype.IsOneWay)
			{
				return false;
			}
			if (!prototype.Result.IsEqualType(node.DataType))
			{
				return false;
			}
			return true;
		}

		public override void Visit(IDataTypeProperty node)
		{
			base.Visit(node);
			if (node.HasGetter && node.GetterPrototype == null)
			{
				INamespace prototypeNamespace = GetPrototypeNamespace(node);
				// For parent "Door" and property "State" the search tries "Door_State_Get", then
				// "Door_State_Get_", "Door_State_Get__" and so on. It stops at the first fitting
				// prototype or at the first unused name, which is then used for a new one.
				string getterprototypename = node.Parent.Name + "_" + node.Name + "_Get";
				IDataType foundPrototype = prototypeNamespace.DataTypes.FindFirstElement(getterprototypename);
				while(foundPrototype != null)
				{
					if (IsFittingGetterPrototype(node, foundPrototype))
					{
						node.GetterPrototype = (IFunctionPrototype)foundPrototype;
						break;
					}
					getterprototypename += "_";
					foundPrototype = prototypeNamespace.DataTypes.FindFirstElement(getterprototypename);
				}
				if (node.GetterPrototype == null)
				{
					// The created getter has no parameters and returns the property type, so it
					// fits on a later run.
					IFunctionPrototype prototype = GeneralApiModelFactory.CreateFunctionPrototype();
					prototype.IsOneWay = false;
					prototype.Name = getterprototypename;
					prototype.Namespace = prototypeNamespace;
					prototype.Result = node.DataType;
					prototypeNamespace.DataTypes.AddElement(prototype);
					node.GetterPrototype = prototype;
				}
			}
			if (node.HasSetter && node.SetterPrototype == null)
			{
				INamespace prototypeNamespace = GetPrototypeNamespace(node);
				string setterprototypename = node.Parent.Name + "_" + node.Name + "_Set";
				IDataType foundPrototype = prototypeNamespace.DataTypes.FindFirstElement(setterprototypename);
				while (foundPrototype != null)
				{
					if (IsFittingSetterPrototype(node, foundPrototype))
					{
						node.SetterPrototype = (IFunctionPrototype)foundPrototype;
						break;
					}
					setterprototypename += "_";
					foundPrototype = prototypeNamespace.DataTypes.FindFirstElement(setterprototypename);
				}
				if (node.SetterPrototype == null)
				{
					// The created setter returns the property type rather than Null, which
					// IsFittingSetterPrototype also accepts on a later run.
					IFunctionPrototype prototype = GeneralApiModelFactory.CreateFunctionPrototype();
					prototype.IsOneWay = false;
					prototype.Name = setterprototypename;
					prototype.Namespace = prototypeNamespace;
					prototype.Result = node.DataType;
					IParameter parameter = GeneralApiModelFactory.CreateParameter();
					parameter.DataType = node.DataType;
					parameter.Direction = ParameterDirection.In;
					parameter.IsOptional = false;
					parameter.Name = "newValue";
					prototype.Parameters.AddElement(parameter);
					prototypeNamespace.DataTypes.AddElement(prototype);
					node.SetterPrototype = prototype;
				}
			}
		}




		public override void Visit(IPDUDefinition node)
		{
			base.Visit(node);
			foreach (var signalGroupDefinition in node.SignalGroups)
			{
				// Overwrites any namespace the signal group had with the PDU's own.
				signalGroupDefinition.Namespace = node.Namespace;
			}
		}

		/// <summary>
		/// Returns the hidden "_FieldPrototypes" subnamespace under the parent's namespace,
		/// appending underscores to skip visible namespaces of that name. If no hidden one is
		/// found, one is created under the first unused name, with its path joined by the namespace
		/// separator, so later properties reuse it.
		/// </summary>
		private INamespace GetPrototypeNamespace(IDataTypeProperty node)
		{
			INamespace baseNamespace = (INamespace)(node.Parent.Namespace);
			string prototypesName = "_FieldPrototypes";
			INamespace prototypesNamespace = baseNamespace.Subnamespaces.FindFirstElement(prototypesName);
			while (prototypesNamespace != null && !prototypesNamespace.IsHidden)
			{
				prototypesName += "_";
				prototypesNamespace = baseNamespace.Subnamespaces.FindFirstElement(prototypesName);
			}
			if (prototypesNamespace == null)
			{
				prototypesNamespace = GeneralApiModelFactory.CreateNamespace();
				prototypesNamespace.Name = prototypesName;
				prototypesNamespace.Path = baseNamespace.Path + PathSeparators.cNamespaceSeparator + prototypesName;
				prototypesNamespace.IsHidden = true;
				baseNamespace.Subnamespaces.AddElement(prototypesNamespace);
			}
			return prototypesNamespace;
		}
	}

	#endregion CompleteDataTypesVisitor
}
