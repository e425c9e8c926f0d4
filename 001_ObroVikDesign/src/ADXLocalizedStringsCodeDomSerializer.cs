/*
 * Emits designer code for properties of the localized-list type on top of the standard component
 * serialization. Both directions first go to the serializer registered for Component. Serialize
 * then appends to the resulting statement collection, for every matching non-null property, an
 * assignment of a new list followed by one Add call per key with a non-blank value. When the base
 * result is not a statement collection, it is returned unchanged and nothing is appended.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.CodeDom;
using ObroVik.SmartTag;

namespace ObroVik.Design
{
    internal class ADXLocalizedStringsCodeDomSerializer : System.ComponentModel.Design.Serialization.CodeDomSerializer
    {
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            return GetBaseSerializer(manager).Deserialize(manager, codeObject);
        }
        /// <summary>
        /// Asks the manager for the serializer it has for Component under CodeDomSerializer; a
        /// result of any other type makes the cast throw.
        /// </summary>
        private CodeDomSerializer GetBaseSerializer(IDesignerSerializationManager manager)
        {
            return (CodeDomSerializer)manager.GetSerializer(typeof(System.ComponentModel.Component), typeof(CodeDomSerializer));
        }
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            string value2serialize;
            ObroVik.SmartTag.ADXLocalizedList loc;
            CodePropertyReferenceExpression cpref;
            CodeMethodInvokeExpression method;

            object result = GetBaseSerializer(manager).Serialize(manager, value);
            CodeStatementCollection statementCollection = result as CodeStatementCollection;
            if (statementCollection != null)
            {
                string componentName = manager.GetName(value);

                // The host is used only to tell the root component apart from child components.
                IDesignerHost host = manager.GetService(typeof(IDesignerHost)) as IDesignerHost;
                PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(value);                
                foreach (PropertyDescriptor pd in coll)
                {           
                    // Type equality is exact, so a property typed as a subclass of the list is not
                    // matched.
                    if (pd.PropertyType.Equals(typeof(ObroVik.SmartTag.ADXLocalizedList)))
                    {
                        loc = pd.GetValue(value) as ObroVik.SmartTag.ADXLocalizedList;                        
                        if (loc != null)
                        {
                            // The root is the designed class itself, so its property is written as
                            // this.Prop; any other component is reached through its field, as
                            // this.componentName.Prop.
                            if (host.RootComponent.Equals(value))
                            {
                                cpref = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), pd.Name);
                            }
                            else
                            {
                                cpref = new CodePropertyReferenceExpression(
                                    new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), componentName), pd.Name);
                            }                            
                            // The assignment is added before the Add calls, so the generated code
                            // starts from a fresh empty list and then fills it.
                            statementCollection.Add(                    
                                new CodeAssignStatement(cpref
                                    , new CodeObjectCreateExpression(typeof(ObroVik.SmartTag.ADXLocalizedList))));
                            

                           
                            // Keys are walked by index through GetKey(i), and each value is looked
                            // up again by that key.
                            for (int i = 0; i < loc.Keys.Count; i++)
                            {
                                value2serialize = loc[loc.GetKey(i)];
                                // Null and whitespace-only values are skipped. For example, "  "
                                // yields no statement, while " Hi " passes the check and is still
                                // emitted untrimmed as Add(key, " Hi "), because the argument is
                                // read from the list again rather than taken from the trimmed
                                // copy.
                                if (value2serialize != null)
                                {
                                    value2serialize = value2serialize.Trim();
                                    if (value2serialize != string.Empty)
                                    {
                                        method = new CodeMethodInvokeExpression(cpref, "Add");
                                        method.Parameters.Add(SerializeToExpression(manager, loc.GetKey(i)));
                                        method.Parameters.Add(SerializeToExpression(manager, loc[loc.GetKey(i)]));

                                        statementCollection.Add(method);
                                    }
                                }
 
                            }                            
                        }
                    }
                }
            }

            return result;
        }
    }
}
