namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Category under which a property is shown by metadata based editors.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false )]
    public sealed class DRAROVEL_MetadataCategoryAttribute : Attribute
    {
        private readonly string FCategory ;

        /// <summary>
        ///   Create the attribute.
        /// </summary>
        /// <param name="_category">category name</param>
        public DRAROVEL_MetadataCategoryAttribute( string _category )
        {
            FCategory = _category ;
        }

        /// <summary>
        ///   Category name.
        /// </summary>
        public string Category
        {
            get { return FCategory ; }
        }
    }

    /// <summary>
    ///   Name and description under which a property is shown by metadata based editors.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false )]
    public sealed class DRAROVEL_MetadataDisplayNameAttribute : Attribute
    {
        private readonly string FDisplayName ;
        private readonly string FDescription ;

        /// <summary>
        ///   Create the attribute.
        /// </summary>
        /// <param name="_displayName">name shown to the user</param>
        /// <param name="_description">description shown to the user</param>
        public DRAROVEL_MetadataDisplayNameAttribute( string _displayName, string _description )
        {
            FDisplayName = _displayName ;
            FDescription = _description ;
        }

        /// <summary>
        ///   Name shown to the user.
        /// </summary>
        public string DisplayName
        {
            get { return FDisplayName ; }
        }

        /// <summary>
        ///   Description shown to the user.
        /// </summary>
        public string Description
        {
            get { return FDescription ; }
        }
    }

    /// <summary>
    ///   How a class is presented by metadata based editors.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
    public sealed class DRAROVEL_MetadataPresentationAttribute : Attribute
    {
        /// <summary>
        ///   Category under which the class is shown.
        /// </summary>
        public string Category { get ; set ; }
    }

    /// <summary>
    ///   Name under which a class is known to the kernel's class registry (the Delphi class
    ///   name); an empty name marks a helper class such as a metaclass.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
    public sealed class DRAROVEL_CLSAttributeAttribute : Attribute
    {
        private readonly string FName ;

        /// <summary>
        ///   Create the attribute.
        /// </summary>
        /// <param name="_name">class name</param>
        public DRAROVEL_CLSAttributeAttribute( string _name )
        {
            FName = _name ;
        }

        /// <summary>
        ///   Class name.
        /// </summary>
        public string Name
        {
            get { return FName ; }
        }
    }

    /// <summary>
    ///   Name of a class in the original (Delphi) library.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
    public sealed class NameAttribute : Attribute
    {
        private readonly string FName ;

        /// <summary>
        ///   Create the attribute.
        /// </summary>
        /// <param name="_name">original name</param>
        public NameAttribute( string _name )
        {
            FName = _name ;
        }

        /// <summary>
        ///   Original name.
        /// </summary>
        public string Name
        {
            get { return FName ; }
        }
    }

    /// <summary>
    ///   Name of a method in the original (Delphi) library, for members whose .NET name is
    ///   written differently.
    /// </summary>
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false )]
    public sealed class RTLNameAttribute : Attribute
    {
        /// <summary>
        ///   How the .NET name differs from the original one.
        /// </summary>
        public enum IncorrectCapitalization
        {
            /// <summary>The original function name is written in lower case.</summary>
            FunctionNameIsLowerCase
        }

        private readonly string FName ;
        private readonly IncorrectCapitalization FCapitalization ;

        /// <summary>
        ///   Create the attribute.
        /// </summary>
        /// <param name="_name">.NET name</param>
        /// <param name="_capitalization">how the original name differs</param>
        public RTLNameAttribute( string _name, IncorrectCapitalization _capitalization )
        {
            FName = _name ;
            FCapitalization = _capitalization ;
        }

        /// <summary>
        ///   .NET name.
        /// </summary>
        public string Name
        {
            get { return FName ; }
        }

        /// <summary>
        ///   How the original name differs.
        /// </summary>
        public IncorrectCapitalization Capitalization
        {
            get { return FCapitalization ; }
        }
    }
}
