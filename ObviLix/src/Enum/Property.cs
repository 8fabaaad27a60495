namespace ObviLix.Enum
{
    /// <summary> List of JSON properties, it is recommend to use this Enum to avoid typing error. </summary>
    public sealed class Property
    {
        /// <summary> (String) The URL-encoded IMT token received from the authentication request data. </summary>
        public const string Token = "Token";
        /// <summary> (String) Identifies the application that is providing data, consisting of up to six alphanumeric characters (no spaces or symbols). Used for logging requests. </summary>
        public const string ApplicationId = "ApplicationId";
        /// <summary> Search Cirteria. </summary>
        public const string Code = "Code";
        /// <summary> Search Cirteria. </summary>
        public const string Criteria = "Criteria";
        /// <summary> Search Cirteria. </summary>
        public const string SearchQuery = "SearchQuery";
        /// <summary> Search Cirteria. </summary>
        public const string EQ = "$EQ";
        /// <summary> Search Cirteria. </summary>
        public const string AND = "$AND";
        /// <summary> Search Cirteria. </summary>
        public const string OR = "$OR";

        /// <summary> Response content. </summary>
        public const string Data = "Data";
        /// <summary> Response content. </summary>
        public const string Description = "Description";
        /// <summary> Response content. </summary>
        public const string Fields = "Fields";
        /// <summary> Response content. </summary>
        public const string Key = "Key";
        /// <summary> Response content. </summary>
        public const string Value = "Value";

        /// <summary> Response content. </summary>
        public const string ID = "ID";
        /// <summary> Response content. </summary>
        public const string Number = "Number";
        /// <summary> (DateTime) Lists date and time when record was last modified. </summary>
        public const string LastModifyDate = "LastModifyDate";
        /// <summary> (Int64) Lists result from task attached to merged contact (i.e. 101050 = success). </summary>
        public const string Msg = "Msg";

        /// <summary> Custom Field 01 Response content. </summary>
        public const string Name = "Name";
        /// <summary> Custom Field 02 Response content. </summary>
        public const string FirstName = "FirstName";
        /// <summary> Custom Field 03 Response content. </summary>
        public const string LastName = "LastName";
        /// <summary> Custom Field 04 Response content. </summary>
        public const string FullName = "FullName";
        /// <summary> Custom Field 05 Response content. </summary>
        public const string Type = "Type";
        /// <summary> Custom Field 06 Response content. </summary>
        public const string CompanyName = "CompanyName";
        /// <summary> Custom Field 07 Response content. </summary>
        public const string Email = "Email";
        /// <summary> Custom Field 08 Response content. </summary>
        public const string Emails = "Emails";
        /// <summary> Custom Field 09 Response content. </summary>
        public const string Phone = "Phone";
        /// <summary> Custom Field 10 Response content. </summary>
        public const string Phones = "Phones";
        /// <summary> Custom Field 11 Response content. </summary>
        public const string Extension = "Extension";
        /// <summary> Custom Field 12 Response content. </summary>
        public const string Address = "Address";
        /// <summary> Custom Field 13 Response content. </summary>
        public const string AddressLine1 = "AddressLine1";
        /// <summary> Custom Field 14 Response content. </summary>
        public const string AddressLine2 = "AddressLine2";
        /// <summary> Custom Field 15 Response content. </summary>
        public const string City = "City";
        /// <summary> Custom Field 16 Response content. </summary>
        public const string StateProvince = "StateProvince";
        /// <summary> Custom Field 17 Response content. </summary>
        public const string ZipCode = "ZipCode";
        /// <summary> Custom Field 18 Response content. </summary>
        public const string Country = "Country";
        /// <summary> Custom Field 19 Response content. </summary>
        public const string ParentKey = "ParentKey";
        /// <summary> Custom Field 20 Response content. </summary>
        public const string Scope = "Scope";
        /// <summary> Custom Field 21 Response content. </summary>
        public const string Number1 = "Number1";
        /// <summary> Custom Field 22 Response content. </summary>
        public const string Numeric1 = "Numeric1";
        /// <summary> Custom Field 23 Response content. </summary>
        public const string Text1 = "Text1";
        /// <summary> Custom Field 24 Response content. </summary>
        public const string Text2 = "Text2";
        /// <summary> Custom Field 25 Response content. </summary>
        public const string Text3 = "Text3";
        /// <summary> Custom Field 26 Response content. </summary>
        public const string Text4 = "Text4";
        /// <summary> Custom Field 27 Response content. </summary>
        public const string DateTime1 = "DateTime1";
        /// <summary> Custom Field 28 Response content. </summary>
        public const string DateTime2 = "DateTime2";

        /// <summary> Creator Response content. </summary>
        public const string Creator = "Creator";
        /// <summary> User Response content. </summary>
        public const string User = "User";
        /// <summary> Creator,User Response content. </summary>
        public const string UID = "UID";
        /// <summary> Creator,User Response content. </summary>
        public const string DisplayName = "DisplayName";
        /// <summary> Creator,User Response content. </summary>
        public const string DisplayValue = "DisplayValue";
        /// <summary> Creator,User Response content. </summary>
        public const string Role = "Role";
        /// <summary> Creator,User Response content. </summary>
        public const string Administrator = "Administrator";
        /// <summary> Creator,User Response content. </summary>
        public const string SalesManager = "SalesManager";
        /// <summary> Creator,User Response content. </summary>
        public const string SalesRepresentative = "SalesRepresentative";
        /// <summary> Creator,User Response content. </summary>
        public const string CustomerServiceManager = "CustomerServiceManager";
        /// <summary> Creator,User Response content. </summary>
        public const string CustomerServiceRepresentative = "CustomerServiceRepresentative";
        /// <summary> Creator,User Response content. </summary>
        public const string KnowledgeBaseApprover = "KnowledgeBaseApprover";
        /// <summary> To get the owner, turn Token => $CURRENTUSER() while searching. </summary>
        public const string CURRENTUSER = "$CURRENTUSER()";

        /// <summary> Response content. </summary>
        public const string Options = "Options";
        /// <summary> Response content. </summary>
        public const string Status = "Status";
        /// <summary> Response content. </summary>
        public const string ActualRevenue = "ActualRevenue";
        /// <summary> Response content. </summary>
        public const string ForecastRevenue = "ForecastRevenue";
    }
}
