/*
 * Loads a style definition from an XML node into a set of named symbols, lists of categories,
 * ranges and rules, and an attribute string. The constructor fixes the style type and creates
 * empty collections. readXML then picks which child sections to read by the node name and, for
 * VECTOR nodes, by that style type. Each child element is parsed by its own readXML and kept only
 * if parsing and storing both succeed. The properties expose the type, the attribute and the
 * collections to callers.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
	using LorlaRel.RTL;
	
	/// <summary>
	/// Holds the state that readXML fills in; nothing here clears the collections, so entries build
	/// up across calls.
	/// </summary>
	internal class T_QStyle
	{
		/// <summary>
		/// Set once in the constructor. readXML compares it by exact string match against SIMPLE,
		/// UNIQUE, RANGED and RULES, so any other value makes a VECTOR node load nothing.
		/// </summary>
		private string FStyleType ;
		/// <summary>
		/// Stays null unless readXML sees a UNIQUE or RANGED vector node, or a STREAMING node with
		/// a STREAMING_SYMBOLS child.
		/// </summary>
		private string FAttribute ;
		/// <summary>
		/// Keyed by each symbol's Name, as read from its own element.
		/// </summary>
		private TDictionary<string, T_symbol> FSymbols;
		private List<T_category> FCategories;
		private List<T_range> FRanges;
		private List<T_rule> FRules;

		/// <summary>
		/// All collections are created here, so the collection properties never return null, even
		/// if readXML is never called.
		/// </summary>
		public T_QStyle(string _type)
        {
			FStyleType = _type;
			FSymbols = new TDictionary<string, LorlaRel.NDK.T_symbol>();
			FCategories = new List<T_category>();
			FRanges = new List<T_range>();
			FRules = new List<T_rule>();
		}

		/// <summary>
		/// Appends to the existing collections rather than replacing them, so a second call adds
		/// the new node's entries after the first call's. Node names other than VECTOR, BITMAP and
		/// STREAMING are ignored.
		/// </summary>
		public void readXML(IXMLNode _node)
        {
				if (_node.NodeName == "VECTOR")
                {
					// The style type picks the sections. SIMPLE reads only SYMBOLS. UNIQUE adds
					// ATTRIBUTE and CATEGORIES, RANGED adds ATTRIBUTE and RANGES, and RULES adds
					// RULE_DEFINITIONS; all four read SYMBOLS.
					if ( FStyleType == "SIMPLE" ) 
                    {
						// If the section is absent, the null check below skips it.
						IXMLNode _xml = _node.ChildNodes.FindNode("SYMBOLS");
                        if (_xml != null)
                        {
                            // The bound is Count - 1, so with zero children it is -1 and the body
                            // never runs. Children with any other name are passed over.
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "SYMBOL")
                                {
                                    T_symbol _sym = new T_symbol();
                                    // The symbol is created before the try so the catch can hand
                                    // it to __Global.FreeObject. Any exception from parsing or
                                    // from Add is swallowed, and the loop moves on to the next
                                    // child.
                                    try
                                    {
                                        _sym.readXML(_xml2);
                                        FSymbols.Add(_sym.Name, _sym);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _sym;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

					} else if ( FStyleType == "UNIQUE" ) 
                    {
						// Taken from the VECTOR node itself rather than from a child section, and
						// converted with __Global.VarToString.
						FAttribute = __Global.VarToString( _node["ATTRIBUTE"] );
						IXMLNode _xml = _node.ChildNodes.FindNode("CATEGORIES");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "CATEGORY")
                                {
                                    // Same pattern as for symbols: a category that fails to parse
                                    // is handed to FreeObject and skipped, and the rest are kept.
                                    T_category _cat = new T_category();
                                    try
                                    {
                                        _cat.readXML(_xml2);
                                        FCategories.Add(_cat);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _cat;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

						// Reuses _xml for the SYMBOLS section. Categories and symbols are read
						// separately, so failures in one section do not stop the other.
						_xml = _node.ChildNodes.FindNode("SYMBOLS");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "SYMBOL")
                                {
                                    T_symbol _sym = new T_symbol();
                                    try
                                    {
                                        _sym.readXML(_xml2);
                                        FSymbols.Add(_sym.Name, _sym);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _sym;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

					} else if ( FStyleType == "RANGED" ) 
                    {
						// Same attribute handling as the UNIQUE branch.
						FAttribute = __Global.VarToString( _node["ATTRIBUTE"] );
						IXMLNode _xml = _node.ChildNodes.FindNode("RANGES");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "RANGE")
                                {
                                    // A range that throws while being read is handed to
                                    // FreeObject, and the loop continues with the next child.
                                    T_range _rng = new T_range();
                                    try
                                    {
                                        _rng.readXML(_xml2);
                                        FRanges.Add(_rng);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _rng;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

						// Symbols are read after the ranges in the same way as in the other
						// branches.
						_xml = _node.ChildNodes.FindNode("SYMBOLS");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "SYMBOL")
                                {
                                    T_symbol _sym = new T_symbol();
                                    try
                                    {
                                        _sym.readXML(_xml2);
                                        FSymbols.Add(_sym.Name, _sym);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _sym;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

					} else if ( FStyleType == "RULES" ) {
						// No ATTRIBUTE is read here, so FAttribute keeps whatever value it already
						// had.
						IXMLNode _xml = _node.ChildNodes.FindNode("RULE_DEFINITIONS");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "RULE")
                                {
                                    T_rule _rul = new T_rule();
                                    try
                                    {
                                        _rul.readXML(_xml2);
                                        FRules.Add(_rul);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _rul;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

						// The symbol section is read the same way as in the other vector branches.
						_xml = _node.ChildNodes.FindNode("SYMBOLS");
                        if (_xml != null)
                        {
                            for (int i = 0; i <= _xml.ChildNodes.Count - 1; i++)
                            {
                                IXMLNode _xml2 = _xml.ChildNodes[i];
                                if (_xml2.NodeName == "SYMBOL")
                                {
                                    T_symbol _sym = new T_symbol();
                                    try
                                    {
                                        _sym.readXML(_xml2);
                                        FSymbols.Add(_sym.Name, _sym);
                                    }
                                    catch (Exception e)
                                    {
                                        object _obj = _sym;
                                        __Global.FreeObject(ref _obj);
                                    }
                                }
                            }
                        }

					}

				} else if (_node.NodeName == "BITMAP") {
					// BITMAP ignores the style type and reads SYMBOL elements that are direct
					// children of the node, with no SYMBOLS wrapper.
					for (int i = 0; i <= _node.ChildNodes.Count - 1; i++)
                    {
						IXMLNode _xml = _node.ChildNodes[i];
						if (_xml.NodeName == "SYMBOL")
                        {
							T_symbol _sym = new T_symbol();
							try {
								_sym.readXML(_xml);
								FSymbols.Add(_sym.Name, _sym);
							} catch (Exception e) {
								object _obj = _sym;
								__Global.FreeObject(ref _obj);
							}
						}
					}		
				}
				else if (_node.NodeName == "STREAMING")
				{
					// Like BITMAP, this branch takes direct SYMBOL children. A STREAMING_SYMBOLS
					// child sets FAttribute from its text, and if several appear, the last one
					// wins.
					for (int i = 0; i <= _node.ChildNodes.Count - 1; i++)
					{
						IXMLNode _xml = _node.ChildNodes[i];
						if (_xml.NodeName == "SYMBOL")
						{
							T_symbol _sym = new T_symbol();
							try
							{
								_sym.readXML(_xml);
								FSymbols.Add(_sym.Name, _sym);
							}
							catch (Exception e)
							{
								object _obj = _sym;
								__Global.FreeObject(ref _obj);
							}
						}
						else if (_xml.NodeName == "STREAMING_SYMBOLS")
							FAttribute = _xml.Text;
					}
				}
      }
      
      public string StyleType
      {
        get { return FStyleType; }
      }

      /// <summary>
      /// Null until one of the readXML branches above sets it.
      /// </summary>
      public string Attribute
      {
        get { return FAttribute; }
      }

      /// <summary>
      /// Returns the stored dictionary itself, not a copy, so changes made by callers are seen by
      /// this object; the list properties below behave the same way.
      /// </summary>
      public TDictionary<string, T_symbol> Symbols
      {
        get { return FSymbols; }
      }

      public List<T_category> Categories
      {
        get { return FCategories; }
      }

      public List<T_range> Ranges
      {
        get { return FRanges; }
      }

      public List<T_rule> Rules
      {
        get { return FRules; }
      }
    }
}
