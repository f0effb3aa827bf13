/*
 * Validates the signal, PDU and function end points, function prototypes and library parts of a
 * function bus model, adding ValidationIssue entries to the shared issues list instead of
 * throwing. Each public Visit override first calls the base visitor's Visit for the node and then
 * runs the matching private check. Many issues carry AutoFix entries whose Action lambdas capture
 * the node or list and change the model only if and when the action is run, so they act on the
 * model as it is at that moment. Repeated initial values are found by grouping on MemberPath, and
 * end point name clashes by grouping on Name.
 */
using System;
using System.Collections.Generic;
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using ZenraRo.FunctionBus.Editing;
    using ZenraRo.FunctionBus.Persistency.Helpers;

    /// <summary>
    /// the validation visitor performs validation of a function bus model
    /// and create a list of validation issues that can be used to inform the
    /// user about unsafe descriptions within a function bus model.
    /// </summary>
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        #region FEP

        /// <summary>
        /// handles validation for the <see cref="ISignalFEP"/> interface
        /// </summary>
        /// <param name="node">the fep to validate</param>
        private void VisitSignalFEP(ISignalFEP node)
        {
            // A missing DataType is checked only together with the communication object, because
            // the suggested fix copies the DataType from that object.
            if (node.DataType == null)
            {
                var impl = node;

                // A null object and an object that is not an ISignal fall into the same branch and
                // get an Error with no fix, since there is no signal to copy a type from.
                if (node.CommunicationObject == null || !(node.CommunicationObject is ISignal))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidValue,
                        Description = node.ObjectName() + ": CommunicationObject of SignalFEP is not set correctly.",
                        AffectedElements = new List<IFBModelObject>() { node },
                    });
                }
                else
                {
                    // The object is a valid ISignal here, so the issue is only Information and
                    // comes with a fix.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Information,
                        Type = IssueType.NonRecommendedValue,
                        Description = node.ObjectName() + ": DataType not set.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    // The cast and the read of CommunicationObject happen when the
                                    // fix runs, not now. If the object was replaced by a
                                    // non-signal in the meantime, the as-cast gives null.
                                    Action = () =>
                                    {
                                        impl.DataType = (node.CommunicationObject as ISignal).DataType;
                                    },
                                    Description = "Set DataType to the DataType of the communication object",
                                }
                            }
                    });
                }
            }

            // Without this guard the LINQ query below would throw on a null collection.
            if(node.InitialValues != null)
            {
                // Groups the initial values by MemberPath and keeps only groups with more than one
                // entry. For example, paths "a.b", "a.b" and "c" give one group with key "a.b" and
                // Count 2.
                IEnumerable<IGrouping<string, IInitialValue>> IV_multidef =
                    from v in node.InitialValues.ToEnumerable()
                    group v by v.MemberPath into g
                    where g.Count() > 1
                    select g;
                // One Error is added per repeated path, not per extra value. AffectedElements
                // lists every value in the group, including the first one.
                foreach( IGrouping<string, IInitialValue> duplicates in IV_multidef)
                {
                    issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.NonRecommendedValue,
                            Description = node.ObjectName() + ": SignalFEP defines " + duplicates.Count() + " InitialValues for MemberPath '"
                                        + duplicates.Key + "', but only one is allowed.",
                            AffectedElements = duplicates.ToList<IFBModelObject>(),
                        }
                    );
                }     
            }
            
            // Unlike the PDU and function variants, this call runs even when InitialValues is
            // null.
            this.VisitInitialValues(node.InitialValues, node.CommunicationObject);
        }

        /// <summary>
        /// handles validation for the <see cref="IPDUFEP"/> interface.
        /// </summary>
        /// <param name="node">the pdu-fep to validate.</param>
        private void VisitPDUFEP(IPDUFEP node)
        {
            // Same pattern as the signal end point, except the communication object must be an
            // IPDU and the type is copied from it.
            if (node.DataType == null)
            {
                var impl = node;

                // A null object and a non-PDU object both give an Error with no fix.
                if (node.CommunicationObject == null || !(node.CommunicationObject is IPDU))
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidValue,
                        Description = node.ObjectName() + ": CommunicationObject of PDUFEP is not set correctly.",
                        AffectedElements = new List<IFBModelObject>() { node },
                    });
                }
                else
                {
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Information,
                        Type = IssueType.NonRecommendedValue,
                        Description = node.ObjectName() + ": DataType not set.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>
                            {
                                new AutoFix
                                {
                                    Action = () =>
                                    {
                                        impl.DataType = (node.CommunicationObject as IPDU).DataType;
                                    },
                                    Description = "Set DataType to the DataType of the communication object",
                                }
                            }
                    });
                }
            }
           
            // The duplicate check and the nested initial value check both run only when
            // InitialValues is set.
            if(node.InitialValues != null)
            {
                IEnumerable<IGrouping<string, IInitialValue>> IV_multidef =
                    from v in node.InitialValues.ToEnumerable()
                    group v by v.MemberPath into g
                    where g.Count() > 1
                    select g;
                foreach( IGrouping<string, IInitialValue> duplicates in IV_multidef)
                {
                    issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.NonRecommendedValue,
                            Description = node.ObjectName() + ": PDU-FEP defines " + duplicates.Count() + " InitialValues for MemberPath '"
                                        + duplicates.Key + "', but only one is allowed.",
                            AffectedElements = duplicates.ToList<IFBModelObject>()
                        }
                    );
                }             
            	// Runs after the duplicate check, so a model with repeated paths gets both the
            	// duplicate issue and whatever the nested check reports.
            	this.VisitInitialValues(node.InitialValues, node.CommunicationObject);
           	}
        }

        /// <summary>
        /// handles validation for the <see cref="IFunctionFEP"/> interface
        /// </summary>
        /// <param name="node">the fep to validate</param>
        private void VisitFunctionFEP(IFunctionFEP node)
        {
            // A missing Prototype is always reported as Information. A fix is offered only when
            // the communication object is an IFunction, and otherwise the AutoFixes list is empty,
            // not null.
            if (node.Prototype == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Information,
                    Type = IssueType.NonRecommendedValue,
                    Description = node.ObjectName() + ": Prototype not set.",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = node.CommunicationObject is IFunction ? new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            Action = () =>
                            {
                                // The fix copies the function's Prototype at the time it runs, so
                                // it can still assign null if that function has no prototype by
                                // then.
                                node.Prototype = (node.CommunicationObject as IFunction).Prototype;
                            },
                            Description = "Set Prototype to the Prototype of the the communication object",
                        }
                    } : new List<IAutoFix>(),
                });
            }
            // Function end points use InitialDefaultValues rather than InitialValues, and both
            // checks are skipped when that collection is null.
            if(node.InitialDefaultValues != null)
            {
                IEnumerable<IGrouping<string, IInitialValue>> IV_multidef =
                    from v in node.InitialDefaultValues.ToEnumerable()
                    group v by v.MemberPath into g
                    where g.Count() > 1
                    select g;
                // One Error is added per MemberPath that appears more than once among the default
                // values.
                foreach( IGrouping<string, IInitialValue> duplicates in IV_multidef)
                {
                    issues.Add(new ValidationIssue()
                        {
                            Severity = SeverityLevel.Error,
                            Type = IssueType.NonRecommendedValue,
                            Description = node.ObjectName() + ": FunctionFEP defines " + duplicates.Count() + " InitialDefaultValues for MemberPath '"
                                        + duplicates.Key + "', but only one is allowed.",
                            AffectedElements = duplicates.ToList<IFBModelObject>()
                        }
                    );
                }
                
                // The nested check is handed the communication object so that the values can be
                // checked against it.
                this.VisitInitialValues(node.InitialDefaultValues, node.CommunicationObject);
            }
        }

        #endregion FEP

        #region FunctionPrototype

        /// <summary>
        /// Checks that the given parameters have a data type that can be used for a parameter
        /// </summary>
        /// <param name="parameters">a list with parameters</param>
        /// <param name="node">the node to check</param>
        private void CheckParameterTypes(IEditableObjectList<IParameter> parameters, IFunctionPrototype node)
        {
          	// Called from VisitFunctionPrototype only after Parameters has been checked for null.
          	// The parameter list is also captured by the fix, which removes the entry from it.
          	foreach (IParameter parameter in parameters) 
           	{
                // Parameters with a null entry, a null semantic type or a null inner DataType are
                // skipped silently and produce no issue here.
                if(parameter != null && parameter.DataType != null && parameter.DataType.DataType != null)
                {
	                // Starts as true, so any type tag not listed in the switch leaves the flag
	                // true and raises no issue.
	                bool isInValid = true;
	                // Only Array, Map, Void and Union tags can clear the flag. The following if
	                // reports when the flag has been cleared.
	                switch (parameter.DataType.DataType.TypeTag)
	                {
	                    case DataTypeType.Array:
	                    case DataTypeType.Map:
	                        isInValid = false;
	                        break;
	                    case DataTypeType.Void:
                            isInValid = false;
                            break;
                        case DataTypeType.Union:
                            // For a union the flag becomes false exactly when HasFixedBinaryLayout
                            // is true, so only fixed-layout unions are reported.
                            isInValid = !parameter.DataType.DataType.HasFixedBinaryLayout;
                            break;
                }
               	// Reached with the flag false for Array, Map and Void parameters and for
               	// fixed-layout unions. Each one gets a Warning that names the prototype and the
               	// parameter.
               	if(!isInValid)
                {
                    // The list is captured so that the fix removes this parameter from the same
                    // Parameters collection it came from.
                    var impl = parameters;
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidValue,
                        Description = node.ObjectName() + ": invalid data type for parameter " + parameter.Name,
                        AffectedElements = new List<IFBModelObject>() { node, parameter },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix()
                            {
                                 // The fix removes the parameter outright. It does not change the
                                 // parameter's type.
                                 Action = () =>
	                             {
	                             	impl.RemoveElement(parameter);
	                             },
	                             Description = "Remove the invalid parameter"
                             }
                        }
                    	});
              	}

             }
            } 
        }


        /// <summary>
        /// checks that a CommunicationObject contains only one FEP with a given name.
        /// </summary>
        /// <param name="co">communication object to check</param>
        private void CheckUniqueNamesOfFEPs(ICommunicationObject co)
        {
            // Source and target end points are pooled, so a name used once as a source and once as
            // a target still counts as a clash.
            List<ZenraRo.FunctionBus.IFunctionalEndPoint> allFEPs = new List<ZenraRo.FunctionBus.IFunctionalEndPoint>();
            if (co.SourceFEPs != null)
            {
                // Null entries are dropped here so that the Name lookups below cannot throw.
                allFEPs.AddRange(co.SourceFEPs.Where(x => x != null));
            }
            if (co.TargetFEPs != null)
            {
                allFEPs.AddRange(co.TargetFEPs.Where(x => x != null));
            }

            // End points with a null Name are left out. Grouping uses the default string comparer,
            // so names that differ only in case are counted as different.
            var FEPsByName = allFEPs.Where(x => x.Name != null).GroupBy(x => x.Name);
            foreach (var group in FEPsByName)
            {
                string name = group.Key;
                // Example: three end points named "X" give count 3, and the message reads
                // "...contains 3 functional end points with the same name 'X'." Note that
                // placeholder {2} holds the count and {1} the name.
                int count = group.Count();
                if (count > 1)
                {
                    // Only the communication object is listed as affected, not the clashing end
                    // points, and no fix is offered.
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.UniquenessViolation,
                        Description = string.Format(
                                                    "{0}: The communication object contains {2} functional end points with the same name '{1}'.",
                                                    co.ObjectName(),
                                                    name,
                                                    count
                        ),
                        AffectedElements = new List<IFBModelObject>() { co }
                    });

                }
            }
        }

        /// <summary>
        /// visits the function prototype
        /// </summary>
        /// <param name="node">function prototype to validate</param>
        private void VisitFunctionPrototype(IFunctionPrototype node)
        {
            // A null Parameters list is reported, but validation goes on. The later parameter
            // checks are guarded by their own null tests.
            if (node.Parameters == null)
            {
                issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.NonRecommendedValue,
                        Description = node.ObjectName() + ": Parameters not set.",
                        AffectedElements = new List<IFBModelObject>() { node },
                    });
            }
            if (node.Result == null)
            {
                // The factory is read now and captured, so the fix uses this instance even if the
                // library changes later.
                var pdtf = this.library.PredefinedDataTypeFactory;   // read value before lambda expression
                var impl = node;
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.NonRecommendedValue,
                    Description = node.ObjectName() + ": Result not set.",
                    AffectedElements = new List<IFBModelObject>() { node },
                    AutoFixes = new List<IAutoFix>
                    {
                        new AutoFix
                        {
                            Action = () =>
                            {
                                // A new semantic data type is created first because its DataType
                                // is assigned on the next line, which needs a non-null Result.
                                impl.Result = GeneralApiModelFactory.CreateSemanticDataType();
                                impl.Result.DataType = (pdtf.GetVoidDataType() as IDataType);
                                
                            },
                            Description = "Set ReturnType to void",
                        }
                    }
                });
            }
            
            // A prototype returns something if any parameter's direction is not In, or if its
            // Result has a non-void type. A null Result or a null result type counts as returning
            // nothing.
            if ((node.Parameters != null && node.Parameters.FirstOrDefault(x => x.Direction != ParameterDirection.In) != null) || 
               (node.Result != null && node.Result.DataType != null && node.Result.DataType.TypeTag != DataTypeType.Void))
            {
                // Only a prototype that returns something and is also OneWay is reported. The fix
                // clears IsOneWay and leaves the parameters and the result as they are.
                if (node.IsOneWay)
                {
                    var impl = node;
                    issues.Add(new ValidationIssue
                    {
                        Severity = SeverityLevel.Error,
                        Type = IssueType.InvalidValue,
                        Description = node.ObjectName() + ": A function prototype with out parameters or return cannot be OneWay.",
                        AffectedElements = new List<IFBModelObject>() { node },
                        AutoFixes = new List<IAutoFix>
                        {
                            new AutoFix
                            {
                                Action = () =>
                                {
                                    impl.IsOneWay = false;
                                },
                                Description = "Set IsOneWay to false",
                            }
                        }
                    });
                }
            }
            
            if (node.Parameters != null)
            {
                // Parameter types are checked last among the parameter checks, and only when the
                // list exists.
                this.CheckParameterTypes(node.Parameters, node);
            }
            // Check result declaration
            if(node.Result != null && node.Result.DataType != null)
            {
	           	// Same flag scheme as for parameters: the flag is cleared for Array and Map, or
	           	// for a union depending on HasFixedBinaryLayout, and a cleared flag raises the
	           	// issue. Void is not listed here, so a void result raises nothing.
	           	bool isInValid = true;
	  			switch (node.Result.DataType.TypeTag)
	  			{
	          		case DataTypeType.Array:
	          		case DataTypeType.Map:
	                    isInValid = false;
	                    break;
	                case DataTypeType.Union:
	                    // The flag becomes false when the union has a fixed binary layout, so
	                    // fixed-layout unions are reported.
	                    isInValid = !node.Result.DataType.HasFixedBinaryLayout;
	                    break;
	     		}
	           	// Reports an Error for Array and Map results and for fixed-layout unions, all with
	           	// the same message text and the same fix.
	           	if(!isInValid)
	  			{
	           		issues.Add(new ValidationIssue()
	  		       	{
	                    Severity = SeverityLevel.Error,
	                    Type = IssueType.InvalidValue,
	                    Description = node.ObjectName() + ": A union with fixed binary layout can't be used as return type.",
	                    AffectedElements = new List<IFBModelObject>() { node },
	                    AutoFixes = new List <IAutoFix>
	                    {
	                        new AutoFix
	                        {
	                            Action = () =>
	                            {
	                                // Unlike the earlier Result fix, this one reads
	                                // library.PredefinedDataTypeFactory when the action runs, not
	                                // when the issue is created.
	                                node.Result = GeneralApiModelFactory.CreateSemanticDataType();
	                                node.Result.DataType = (library.PredefinedDataTypeFactory.GetVoidDataType() as IDataType);	                                
	                            },
	                            Description = "Set Return Type to Void"
	                        }
	                    }
		           });
	            }
            }
            
        }

        #endregion FunctionPrototype

        #region LibraryPart

        /// <summary>
        /// visits the library part 
        /// </summary>
        /// <param name="node">library part to validate</param>
        private void VisitLibraryPart(ILibraryPart node)
        {
            // Both path checks only add informational issues and never block the model. A part
            // read from a string has no file path to check.
            if (string.IsNullOrEmpty(node.FilePath))
            {
                return;
            }
            // Example: for "C:\\parts\\a.fb" with the folder present and the file absent, this
            // branch reports that the file will be created. A bare "a.fb" gives an empty directory
            // name, which Directory.Exists treats as missing, so it falls to the next branch.
            if (!File.Exists(node.FilePath) && Directory.Exists(Path.GetDirectoryName(node.FilePath)))
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Information,
                    Type = IssueType.UninitializedObject,
                    Description = node.ObjectName() + ": Source file does not exist and will be created.",
                    AffectedElements = new List<IFBModelObject>() { node },
                });
            }
            else if (!File.Exists(node.FilePath))
            {
                // Reached when the file is absent and its directory is absent or cannot be
                // resolved. An existing file produces no issue at all.
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Information,
                    Type = IssueType.UninitializedObject,
                    Description = node.ObjectName() + ": Directory of source file does not exist.",
                    AffectedElements = new List<IFBModelObject>() { node },
                });
            }
        }

        #endregion LibraryPart

        /// <summary>
        /// Each override runs the base visitor's handling of the node first and then this class's
        /// checks, so any issues from the base come earlier in the list.
        /// </summary>
        public override void Visit (ISignalFEP node)
        {
            base.Visit(node);
            this.VisitSignalFEP(node);
        }
        
        public override void Visit (IPDUFEP node)
        {
        	base.Visit(node);
            this.VisitPDUFEP(node);
        }
        
        public override void Visit (IFunctionFEP node)
        {
            base.Visit(node);
            this.VisitFunctionFEP(node);
        }
        
        public override void Visit (IFunctionPrototype node)
        {
            base.Visit(node);
            this.VisitFunctionPrototype(node);
        }
        
        /// <summary>
        /// Parameters get no checks of their own here. Their types are checked through
        /// CheckParameterTypes when the owning prototype is visited.
        /// </summary>
        public override void Visit(IParameter node)
        {
            base.Visit(node);
        }
        
        public override void Visit (ILibraryPart node)
        {
            base.Visit(node);
            this.VisitLibraryPart(node);
        }
         
        /// <summary>
        /// Bindings are passed straight to the base visitor with no extra checks.
        /// </summary>
        public override void Visit (IBindings node)
        {
            base.Visit(node);
        }
        
    }
}
