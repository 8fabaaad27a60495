namespace ObviLix.PrideRo {
    using System.Runtime.Serialization;
    using System;
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportResults", Namespace="http://schemas.datacontract.org/2004/07/Maximizer.Web.Data")]
    [System.SerializableAttribute()]
    public partial class ImportResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int BypassedField;
        
        private int ErrorsField;
        
        private int InsertedField;
        
        private string LogField;
        
        private int UpdatedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Bypassed {
            get {
                return this.BypassedField;
            }
            set {
                if ((this.BypassedField.Equals(value) != true)) {
                    this.BypassedField = value;
                    this.RaisePropertyChanged("Bypassed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Errors {
            get {
                return this.ErrorsField;
            }
            set {
                if ((this.ErrorsField.Equals(value) != true)) {
                    this.ErrorsField = value;
                    this.RaisePropertyChanged("Errors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Inserted {
            get {
                return this.InsertedField;
            }
            set {
                if ((this.InsertedField.Equals(value) != true)) {
                    this.InsertedField = value;
                    this.RaisePropertyChanged("Inserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Log {
            get {
                return this.LogField;
            }
            set {
                if ((object.ReferenceEquals(this.LogField, value) != true)) {
                    this.LogField = value;
                    this.RaisePropertyChanged("Log");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Updated {
            get {
                return this.UpdatedField;
            }
            set {
                if ((this.UpdatedField.Equals(value) != true)) {
                    this.UpdatedField = value;
                    this.RaisePropertyChanged("Updated");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="PrideRo.Data")]
public interface IData
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/Authenticate", ReplyAction="http://tempuri.org/Data/AuthenticateResponse")]
    System.IO.Stream Authenticate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TokenValid", ReplyAction="http://tempuri.org/Data/TokenValidResponse")]
    System.IO.Stream TokenValid(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/GetSystemInfo", ReplyAction="http://tempuri.org/Data/GetSystemInfoResponse")]
    System.IO.Stream GetSystemInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/GetSessionInfo", ReplyAction="http://tempuri.org/Data/GetSessionInfoResponse")]
    System.IO.Stream GetSessionInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DatabaseTemplateImport", ReplyAction="http://tempuri.org/Data/DatabaseTemplateImportResponse")]
    ObviLix.PrideRo.ImportResults DatabaseTemplateImport(string token, string[] ImportFileNames, byte[][] ImportFilesData);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryCreate", ReplyAction="http://tempuri.org/Data/AbEntryCreateResponse")]
    System.IO.Stream AbEntryCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryRead", ReplyAction="http://tempuri.org/Data/AbEntryReadResponse")]
    System.IO.Stream AbEntryRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryUpdate", ReplyAction="http://tempuri.org/Data/AbEntryUpdateResponse")]
    System.IO.Stream AbEntryUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryDelete", ReplyAction="http://tempuri.org/Data/AbEntryDeleteResponse")]
    System.IO.Stream AbEntryDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryGetFieldInfo", ReplyAction="http://tempuri.org/Data/AbEntryGetFieldInfoResponse")]
    System.IO.Stream AbEntryGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AbEntryGetFieldOptions", ReplyAction="http://tempuri.org/Data/AbEntryGetFieldOptionsResponse")]
    System.IO.Stream AbEntryGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressCreate", ReplyAction="http://tempuri.org/Data/AddressCreateResponse")]
    System.IO.Stream AddressCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressRead", ReplyAction="http://tempuri.org/Data/AddressReadResponse")]
    System.IO.Stream AddressRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressUpdate", ReplyAction="http://tempuri.org/Data/AddressUpdateResponse")]
    System.IO.Stream AddressUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressDelete", ReplyAction="http://tempuri.org/Data/AddressDeleteResponse")]
    System.IO.Stream AddressDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressGetFieldInfo", ReplyAction="http://tempuri.org/Data/AddressGetFieldInfoResponse")]
    System.IO.Stream AddressGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AddressGetFieldOptions", ReplyAction="http://tempuri.org/Data/AddressGetFieldOptionsResponse")]
    System.IO.Stream AddressGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteCreate", ReplyAction="http://tempuri.org/Data/NoteCreateResponse")]
    System.IO.Stream NoteCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteRead", ReplyAction="http://tempuri.org/Data/NoteReadResponse")]
    System.IO.Stream NoteRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteUpdate", ReplyAction="http://tempuri.org/Data/NoteUpdateResponse")]
    System.IO.Stream NoteUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteDelete", ReplyAction="http://tempuri.org/Data/NoteDeleteResponse")]
    System.IO.Stream NoteDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteGetFieldInfo", ReplyAction="http://tempuri.org/Data/NoteGetFieldInfoResponse")]
    System.IO.Stream NoteGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/NoteGetFieldOptions", ReplyAction="http://tempuri.org/Data/NoteGetFieldOptionsResponse")]
    System.IO.Stream NoteGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentCreate", ReplyAction="http://tempuri.org/Data/DocumentCreateResponse")]
    System.IO.Stream DocumentCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentRead", ReplyAction="http://tempuri.org/Data/DocumentReadResponse")]
    System.IO.Stream DocumentRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentUpdate", ReplyAction="http://tempuri.org/Data/DocumentUpdateResponse")]
    System.IO.Stream DocumentUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentDelete", ReplyAction="http://tempuri.org/Data/DocumentDeleteResponse")]
    System.IO.Stream DocumentDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentGetFieldInfo", ReplyAction="http://tempuri.org/Data/DocumentGetFieldInfoResponse")]
    System.IO.Stream DocumentGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/DocumentGetFieldOptions", ReplyAction="http://tempuri.org/Data/DocumentGetFieldOptionsResponse")]
    System.IO.Stream DocumentGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UploadFile", ReplyAction="http://tempuri.org/Data/UploadFileResponse")]
    bool UploadFile(string token, string key, string fileName, System.IO.MemoryStream fileContents);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityCreate", ReplyAction="http://tempuri.org/Data/OpportunityCreateResponse")]
    System.IO.Stream OpportunityCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityRead", ReplyAction="http://tempuri.org/Data/OpportunityReadResponse")]
    System.IO.Stream OpportunityRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityUpdate", ReplyAction="http://tempuri.org/Data/OpportunityUpdateResponse")]
    System.IO.Stream OpportunityUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityDelete", ReplyAction="http://tempuri.org/Data/OpportunityDeleteResponse")]
    System.IO.Stream OpportunityDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityGetFieldInfo", ReplyAction="http://tempuri.org/Data/OpportunityGetFieldInfoResponse")]
    System.IO.Stream OpportunityGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/OpportunityGetFieldOptions", ReplyAction="http://tempuri.org/Data/OpportunityGetFieldOptionsResponse")]
    System.IO.Stream OpportunityGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseCreate", ReplyAction="http://tempuri.org/Data/CaseCreateResponse")]
    System.IO.Stream CaseCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseRead", ReplyAction="http://tempuri.org/Data/CaseReadResponse")]
    System.IO.Stream CaseRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseUpdate", ReplyAction="http://tempuri.org/Data/CaseUpdateResponse")]
    System.IO.Stream CaseUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseDelete", ReplyAction="http://tempuri.org/Data/CaseDeleteResponse")]
    System.IO.Stream CaseDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseGetFieldInfo", ReplyAction="http://tempuri.org/Data/CaseGetFieldInfoResponse")]
    System.IO.Stream CaseGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CaseGetFieldOptions", ReplyAction="http://tempuri.org/Data/CaseGetFieldOptionsResponse")]
    System.IO.Stream CaseGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentCreate", ReplyAction="http://tempuri.org/Data/AppointmentCreateResponse")]
    System.IO.Stream AppointmentCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentRead", ReplyAction="http://tempuri.org/Data/AppointmentReadResponse")]
    System.IO.Stream AppointmentRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentUpdate", ReplyAction="http://tempuri.org/Data/AppointmentUpdateResponse")]
    System.IO.Stream AppointmentUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentDelete", ReplyAction="http://tempuri.org/Data/AppointmentDeleteResponse")]
    System.IO.Stream AppointmentDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentGetFieldInfo", ReplyAction="http://tempuri.org/Data/AppointmentGetFieldInfoResponse")]
    System.IO.Stream AppointmentGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AppointmentGetFieldOptions", ReplyAction="http://tempuri.org/Data/AppointmentGetFieldOptionsResponse")]
    System.IO.Stream AppointmentGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskCreate", ReplyAction="http://tempuri.org/Data/TaskCreateResponse")]
    System.IO.Stream TaskCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskRead", ReplyAction="http://tempuri.org/Data/TaskReadResponse")]
    System.IO.Stream TaskRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskUpdate", ReplyAction="http://tempuri.org/Data/TaskUpdateResponse")]
    System.IO.Stream TaskUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskDelete", ReplyAction="http://tempuri.org/Data/TaskDeleteResponse")]
    System.IO.Stream TaskDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskGetFieldInfo", ReplyAction="http://tempuri.org/Data/TaskGetFieldInfoResponse")]
    System.IO.Stream TaskGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/TaskGetFieldOptions", ReplyAction="http://tempuri.org/Data/TaskGetFieldOptionsResponse")]
    System.IO.Stream TaskGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomCreate", ReplyAction="http://tempuri.org/Data/CustomCreateResponse")]
    System.IO.Stream CustomCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomRead", ReplyAction="http://tempuri.org/Data/CustomReadResponse")]
    System.IO.Stream CustomRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomUpdate", ReplyAction="http://tempuri.org/Data/CustomUpdateResponse")]
    System.IO.Stream CustomUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomDelete", ReplyAction="http://tempuri.org/Data/CustomDeleteResponse")]
    System.IO.Stream CustomDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomGetFieldInfo", ReplyAction="http://tempuri.org/Data/CustomGetFieldInfoResponse")]
    System.IO.Stream CustomGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomGetFieldOptions", ReplyAction="http://tempuri.org/Data/CustomGetFieldOptionsResponse")]
    System.IO.Stream CustomGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildCreate", ReplyAction="http://tempuri.org/Data/CustomChildCreateResponse")]
    System.IO.Stream CustomChildCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildRead", ReplyAction="http://tempuri.org/Data/CustomChildReadResponse")]
    System.IO.Stream CustomChildRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildUpdate", ReplyAction="http://tempuri.org/Data/CustomChildUpdateResponse")]
    System.IO.Stream CustomChildUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildDelete", ReplyAction="http://tempuri.org/Data/CustomChildDeleteResponse")]
    System.IO.Stream CustomChildDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildGetFieldInfo", ReplyAction="http://tempuri.org/Data/CustomChildGetFieldInfoResponse")]
    System.IO.Stream CustomChildGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/CustomChildGetFieldOptions", ReplyAction="http://tempuri.org/Data/CustomChildGetFieldOptionsResponse")]
    System.IO.Stream CustomChildGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogCreate", ReplyAction="http://tempuri.org/Data/SearchCatalogCreateResponse")]
    System.IO.Stream SearchCatalogCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogRead", ReplyAction="http://tempuri.org/Data/SearchCatalogReadResponse")]
    System.IO.Stream SearchCatalogRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogUpdate", ReplyAction="http://tempuri.org/Data/SearchCatalogUpdateResponse")]
    System.IO.Stream SearchCatalogUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogDelete", ReplyAction="http://tempuri.org/Data/SearchCatalogDeleteResponse")]
    System.IO.Stream SearchCatalogDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogGetFieldInfo", ReplyAction="http://tempuri.org/Data/SearchCatalogGetFieldInfoResponse")]
    System.IO.Stream SearchCatalogGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SearchCatalogGetFieldOptions", ReplyAction="http://tempuri.org/Data/SearchCatalogGetFieldOptionsResponse")]
    System.IO.Stream SearchCatalogGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileCreate", ReplyAction="http://tempuri.org/Data/EmailProfileCreateResponse")]
    System.IO.Stream EmailProfileCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileRead", ReplyAction="http://tempuri.org/Data/EmailProfileReadResponse")]
    System.IO.Stream EmailProfileRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileUpdate", ReplyAction="http://tempuri.org/Data/EmailProfileUpdateResponse")]
    System.IO.Stream EmailProfileUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileDelete", ReplyAction="http://tempuri.org/Data/EmailProfileDeleteResponse")]
    System.IO.Stream EmailProfileDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileGetFieldInfo", ReplyAction="http://tempuri.org/Data/EmailProfileGetFieldInfoResponse")]
    System.IO.Stream EmailProfileGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/EmailProfileGetFieldOptions", ReplyAction="http://tempuri.org/Data/EmailProfileGetFieldOptionsResponse")]
    System.IO.Stream EmailProfileGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogCreate", ReplyAction="http://tempuri.org/Data/AuditLogCreateResponse")]
    System.IO.Stream AuditLogCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogRead", ReplyAction="http://tempuri.org/Data/AuditLogReadResponse")]
    System.IO.Stream AuditLogRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogUpdate", ReplyAction="http://tempuri.org/Data/AuditLogUpdateResponse")]
    System.IO.Stream AuditLogUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogDelete", ReplyAction="http://tempuri.org/Data/AuditLogDeleteResponse")]
    System.IO.Stream AuditLogDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogGetFieldInfo", ReplyAction="http://tempuri.org/Data/AuditLogGetFieldInfoResponse")]
    System.IO.Stream AuditLogGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/AuditLogGetFieldOptions", ReplyAction="http://tempuri.org/Data/AuditLogGetFieldOptionsResponse")]
    System.IO.Stream AuditLogGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaCreate", ReplyAction="http://tempuri.org/Data/SchemaCreateResponse")]
    System.IO.Stream SchemaCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaRead", ReplyAction="http://tempuri.org/Data/SchemaReadResponse")]
    System.IO.Stream SchemaRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaUpdate", ReplyAction="http://tempuri.org/Data/SchemaUpdateResponse")]
    System.IO.Stream SchemaUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaDelete", ReplyAction="http://tempuri.org/Data/SchemaDeleteResponse")]
    System.IO.Stream SchemaDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaGetFieldInfo", ReplyAction="http://tempuri.org/Data/SchemaGetFieldInfoResponse")]
    System.IO.Stream SchemaGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaGetFieldOptions", ReplyAction="http://tempuri.org/Data/SchemaGetFieldOptionsResponse")]
    System.IO.Stream SchemaGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderCreate", ReplyAction="http://tempuri.org/Data/SchemaFolderCreateResponse")]
    System.IO.Stream SchemaFolderCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderRead", ReplyAction="http://tempuri.org/Data/SchemaFolderReadResponse")]
    System.IO.Stream SchemaFolderRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderUpdate", ReplyAction="http://tempuri.org/Data/SchemaFolderUpdateResponse")]
    System.IO.Stream SchemaFolderUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderDelete", ReplyAction="http://tempuri.org/Data/SchemaFolderDeleteResponse")]
    System.IO.Stream SchemaFolderDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderGetFieldInfo", ReplyAction="http://tempuri.org/Data/SchemaFolderGetFieldInfoResponse")]
    System.IO.Stream SchemaFolderGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/SchemaFolderGetFieldOptions", ReplyAction="http://tempuri.org/Data/SchemaFolderGetFieldOptionsResponse")]
    System.IO.Stream SchemaFolderGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListCreate", ReplyAction="http://tempuri.org/Data/ListCreateResponse")]
    System.IO.Stream ListCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListRead", ReplyAction="http://tempuri.org/Data/ListReadResponse")]
    System.IO.Stream ListRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListUpdate", ReplyAction="http://tempuri.org/Data/ListUpdateResponse")]
    System.IO.Stream ListUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListDelete", ReplyAction="http://tempuri.org/Data/ListDeleteResponse")]
    System.IO.Stream ListDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListGetFieldInfo", ReplyAction="http://tempuri.org/Data/ListGetFieldInfoResponse")]
    System.IO.Stream ListGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ListGetFieldOptions", ReplyAction="http://tempuri.org/Data/ListGetFieldOptionsResponse")]
    System.IO.Stream ListGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityCreate", ReplyAction="http://tempuri.org/Data/ActivityCreateResponse")]
    System.IO.Stream ActivityCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityRead", ReplyAction="http://tempuri.org/Data/ActivityReadResponse")]
    System.IO.Stream ActivityRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityUpdate", ReplyAction="http://tempuri.org/Data/ActivityUpdateResponse")]
    System.IO.Stream ActivityUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityDelete", ReplyAction="http://tempuri.org/Data/ActivityDeleteResponse")]
    System.IO.Stream ActivityDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityGetFieldInfo", ReplyAction="http://tempuri.org/Data/ActivityGetFieldInfoResponse")]
    System.IO.Stream ActivityGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ActivityGetFieldOptions", ReplyAction="http://tempuri.org/Data/ActivityGetFieldOptionsResponse")]
    System.IO.Stream ActivityGetFieldOptions(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ConfigurationRead", ReplyAction="http://tempuri.org/Data/ConfigurationReadResponse")]
    System.IO.Stream ConfigurationRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/ConfigurationSave", ReplyAction="http://tempuri.org/Data/ConfigurationSaveResponse")]
    System.IO.Stream ConfigurationSave(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserCreate", ReplyAction="http://tempuri.org/Data/UserCreateResponse")]
    System.IO.Stream UserCreate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserRead", ReplyAction="http://tempuri.org/Data/UserReadResponse")]
    System.IO.Stream UserRead(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserUpdate", ReplyAction="http://tempuri.org/Data/UserUpdateResponse")]
    System.IO.Stream UserUpdate(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserDelete", ReplyAction="http://tempuri.org/Data/UserDeleteResponse")]
    System.IO.Stream UserDelete(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserGetFieldInfo", ReplyAction="http://tempuri.org/Data/UserGetFieldInfoResponse")]
    System.IO.Stream UserGetFieldInfo(System.IO.Stream request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Data/UserGetFieldOptions", ReplyAction="http://tempuri.org/Data/UserGetFieldOptionsResponse")]
    System.IO.Stream UserGetFieldOptions(System.IO.Stream request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IDataChannel : IData, System.ServiceModel.IClientChannel {
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class DataClient : System.ServiceModel.ClientBase<IData>, IData {
    
    public DataClient() {
    }
    
    public DataClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public DataClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public DataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public DataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public System.IO.Stream Authenticate(System.IO.Stream request) {
        return base.Channel.Authenticate(request);
    }
    
    public System.IO.Stream TokenValid(System.IO.Stream request) {
        return base.Channel.TokenValid(request);
    }
    
    public System.IO.Stream GetSystemInfo(System.IO.Stream request) {
        return base.Channel.GetSystemInfo(request);
    }
    
    public System.IO.Stream GetSessionInfo(System.IO.Stream request) {
        return base.Channel.GetSessionInfo(request);
    }
    
    public ObviLix.PrideRo.ImportResults DatabaseTemplateImport(string token, string[] ImportFileNames, byte[][] ImportFilesData) {
        return base.Channel.DatabaseTemplateImport(token, ImportFileNames, ImportFilesData);
    }
    
    public System.IO.Stream AbEntryCreate(System.IO.Stream request) {
        return base.Channel.AbEntryCreate(request);
    }
    
    public System.IO.Stream AbEntryRead(System.IO.Stream request) {
        return base.Channel.AbEntryRead(request);
    }
    
    public System.IO.Stream AbEntryUpdate(System.IO.Stream request) {
        return base.Channel.AbEntryUpdate(request);
    }
    
    public System.IO.Stream AbEntryDelete(System.IO.Stream request) {
        return base.Channel.AbEntryDelete(request);
    }
    
    public System.IO.Stream AbEntryGetFieldInfo(System.IO.Stream request) {
        return base.Channel.AbEntryGetFieldInfo(request);
    }
    
    public System.IO.Stream AbEntryGetFieldOptions(System.IO.Stream request) {
        return base.Channel.AbEntryGetFieldOptions(request);
    }
    
    public System.IO.Stream AddressCreate(System.IO.Stream request) {
        return base.Channel.AddressCreate(request);
    }
    
    public System.IO.Stream AddressRead(System.IO.Stream request) {
        return base.Channel.AddressRead(request);
    }
    
    public System.IO.Stream AddressUpdate(System.IO.Stream request) {
        return base.Channel.AddressUpdate(request);
    }
    
    public System.IO.Stream AddressDelete(System.IO.Stream request) {
        return base.Channel.AddressDelete(request);
    }
    
    public System.IO.Stream AddressGetFieldInfo(System.IO.Stream request) {
        return base.Channel.AddressGetFieldInfo(request);
    }
    
    public System.IO.Stream AddressGetFieldOptions(System.IO.Stream request) {
        return base.Channel.AddressGetFieldOptions(request);
    }
    
    public System.IO.Stream NoteCreate(System.IO.Stream request) {
        return base.Channel.NoteCreate(request);
    }
    
    public System.IO.Stream NoteRead(System.IO.Stream request) {
        return base.Channel.NoteRead(request);
    }
    
    public System.IO.Stream NoteUpdate(System.IO.Stream request) {
        return base.Channel.NoteUpdate(request);
    }
    
    public System.IO.Stream NoteDelete(System.IO.Stream request) {
        return base.Channel.NoteDelete(request);
    }
    
    public System.IO.Stream NoteGetFieldInfo(System.IO.Stream request) {
        return base.Channel.NoteGetFieldInfo(request);
    }
    
    public System.IO.Stream NoteGetFieldOptions(System.IO.Stream request) {
        return base.Channel.NoteGetFieldOptions(request);
    }
    
    public System.IO.Stream DocumentCreate(System.IO.Stream request) {
        return base.Channel.DocumentCreate(request);
    }
    
    public System.IO.Stream DocumentRead(System.IO.Stream request) {
        return base.Channel.DocumentRead(request);
    }
    
    public System.IO.Stream DocumentUpdate(System.IO.Stream request) {
        return base.Channel.DocumentUpdate(request);
    }
    
    public System.IO.Stream DocumentDelete(System.IO.Stream request) {
        return base.Channel.DocumentDelete(request);
    }
    
    public System.IO.Stream DocumentGetFieldInfo(System.IO.Stream request) {
        return base.Channel.DocumentGetFieldInfo(request);
    }
    
    public System.IO.Stream DocumentGetFieldOptions(System.IO.Stream request) {
        return base.Channel.DocumentGetFieldOptions(request);
    }
    
    public bool UploadFile(string token, string key, string fileName, System.IO.MemoryStream fileContents) {
        return base.Channel.UploadFile(token, key, fileName, fileContents);
    }
    
    public System.IO.Stream OpportunityCreate(System.IO.Stream request) {
        return base.Channel.OpportunityCreate(request);
    }
    
    public System.IO.Stream OpportunityRead(System.IO.Stream request) {
        return base.Channel.OpportunityRead(request);
    }
    
    public System.IO.Stream OpportunityUpdate(System.IO.Stream request) {
        return base.Channel.OpportunityUpdate(request);
    }
    
    public System.IO.Stream OpportunityDelete(System.IO.Stream request) {
        return base.Channel.OpportunityDelete(request);
    }
    
    public System.IO.Stream OpportunityGetFieldInfo(System.IO.Stream request) {
        return base.Channel.OpportunityGetFieldInfo(request);
    }
    
    public System.IO.Stream OpportunityGetFieldOptions(System.IO.Stream request) {
        return base.Channel.OpportunityGetFieldOptions(request);
    }
    
    public System.IO.Stream CaseCreate(System.IO.Stream request) {
        return base.Channel.CaseCreate(request);
    }
    
    public System.IO.Stream CaseRead(System.IO.Stream request) {
        return base.Channel.CaseRead(request);
    }
    
    public System.IO.Stream CaseUpdate(System.IO.Stream request) {
        return base.Channel.CaseUpdate(request);
    }
    
    public System.IO.Stream CaseDelete(System.IO.Stream request) {
        return base.Channel.CaseDelete(request);
    }
    
    public System.IO.Stream CaseGetFieldInfo(System.IO.Stream request) {
        return base.Channel.CaseGetFieldInfo(request);
    }
    
    public System.IO.Stream CaseGetFieldOptions(System.IO.Stream request) {
        return base.Channel.CaseGetFieldOptions(request);
    }
    
    public System.IO.Stream AppointmentCreate(System.IO.Stream request) {
        return base.Channel.AppointmentCreate(request);
    }
    
    public System.IO.Stream AppointmentRead(System.IO.Stream request) {
        return base.Channel.AppointmentRead(request);
    }
    
    public System.IO.Stream AppointmentUpdate(System.IO.Stream request) {
        return base.Channel.AppointmentUpdate(request);
    }
    
    public System.IO.Stream AppointmentDelete(System.IO.Stream request) {
        return base.Channel.AppointmentDelete(request);
    }
    
    public System.IO.Stream AppointmentGetFieldInfo(System.IO.Stream request) {
        return base.Channel.AppointmentGetFieldInfo(request);
    }
    
    public System.IO.Stream AppointmentGetFieldOptions(System.IO.Stream request) {
        return base.Channel.AppointmentGetFieldOptions(request);
    }
    
    public System.IO.Stream TaskCreate(System.IO.Stream request) {
        return base.Channel.TaskCreate(request);
    }
    
    public System.IO.Stream TaskRead(System.IO.Stream request) {
        return base.Channel.TaskRead(request);
    }
    
    public System.IO.Stream TaskUpdate(System.IO.Stream request) {
        return base.Channel.TaskUpdate(request);
    }
    
    public System.IO.Stream TaskDelete(System.IO.Stream request) {
        return base.Channel.TaskDelete(request);
    }
    
    public System.IO.Stream TaskGetFieldInfo(System.IO.Stream request) {
        return base.Channel.TaskGetFieldInfo(request);
    }
    
    public System.IO.Stream TaskGetFieldOptions(System.IO.Stream request) {
        return base.Channel.TaskGetFieldOptions(request);
    }
    
    public System.IO.Stream CustomCreate(System.IO.Stream request) {
        return base.Channel.CustomCreate(request);
    }
    
    public System.IO.Stream CustomRead(System.IO.Stream request) {
        return base.Channel.CustomRead(request);
    }
    
    public System.IO.Stream CustomUpdate(System.IO.Stream request) {
        return base.Channel.CustomUpdate(request);
    }
    
    public System.IO.Stream CustomDelete(System.IO.Stream request) {
        return base.Channel.CustomDelete(request);
    }
    
    public System.IO.Stream CustomGetFieldInfo(System.IO.Stream request) {
        return base.Channel.CustomGetFieldInfo(request);
    }
    
    public System.IO.Stream CustomGetFieldOptions(System.IO.Stream request) {
        return base.Channel.CustomGetFieldOptions(request);
    }
    
    public System.IO.Stream CustomChildCreate(System.IO.Stream request) {
        return base.Channel.CustomChildCreate(request);
    }
    
    public System.IO.Stream CustomChildRead(System.IO.Stream request) {
        return base.Channel.CustomChildRead(request);
    }
    
    public System.IO.Stream CustomChildUpdate(System.IO.Stream request) {
        return base.Channel.CustomChildUpdate(request);
    }
    
    public System.IO.Stream CustomChildDelete(System.IO.Stream request) {
        return base.Channel.CustomChildDelete(request);
    }
    
    public System.IO.Stream CustomChildGetFieldInfo(System.IO.Stream request) {
        return base.Channel.CustomChildGetFieldInfo(request);
    }
    
    public System.IO.Stream CustomChildGetFieldOptions(System.IO.Stream request) {
        return base.Channel.CustomChildGetFieldOptions(request);
    }
    
    public System.IO.Stream SearchCatalogCreate(System.IO.Stream request) {
        return base.Channel.SearchCatalogCreate(request);
    }
    
    public System.IO.Stream SearchCatalogRead(System.IO.Stream request) {
        return base.Channel.SearchCatalogRead(request);
    }
    
    public System.IO.Stream SearchCatalogUpdate(System.IO.Stream request) {
        return base.Channel.SearchCatalogUpdate(request);
    }
    
    public System.IO.Stream SearchCatalogDelete(System.IO.Stream request) {
        return base.Channel.SearchCatalogDelete(request);
    }
    
    public System.IO.Stream SearchCatalogGetFieldInfo(System.IO.Stream request) {
        return base.Channel.SearchCatalogGetFieldInfo(request);
    }
    
    public System.IO.Stream SearchCatalogGetFieldOptions(System.IO.Stream request) {
        return base.Channel.SearchCatalogGetFieldOptions(request);
    }
    
    public System.IO.Stream EmailProfileCreate(System.IO.Stream request) {
        return base.Channel.EmailProfileCreate(request);
    }
    
    public System.IO.Stream EmailProfileRead(System.IO.Stream request) {
        return base.Channel.EmailProfileRead(request);
    }
    
    public System.IO.Stream EmailProfileUpdate(System.IO.Stream request) {
        return base.Channel.EmailProfileUpdate(request);
    }
    
    public System.IO.Stream EmailProfileDelete(System.IO.Stream request) {
        return base.Channel.EmailProfileDelete(request);
    }
    
    public System.IO.Stream EmailProfileGetFieldInfo(System.IO.Stream request) {
        return base.Channel.EmailProfileGetFieldInfo(request);
    }
    
    public System.IO.Stream EmailProfileGetFieldOptions(System.IO.Stream request) {
        return base.Channel.EmailProfileGetFieldOptions(request);
    }
    
    public System.IO.Stream AuditLogCreate(System.IO.Stream request) {
        return base.Channel.AuditLogCreate(request);
    }
    
    public System.IO.Stream AuditLogRead(System.IO.Stream request) {
        return base.Channel.AuditLogRead(request);
    }
    
    public System.IO.Stream AuditLogUpdate(System.IO.Stream request) {
        return base.Channel.AuditLogUpdate(request);
    }
    
    public System.IO.Stream AuditLogDelete(System.IO.Stream request) {
        return base.Channel.AuditLogDelete(request);
    }
    
    public System.IO.Stream AuditLogGetFieldInfo(System.IO.Stream request) {
        return base.Channel.AuditLogGetFieldInfo(request);
    }
    
    public System.IO.Stream AuditLogGetFieldOptions(System.IO.Stream request) {
        return base.Channel.AuditLogGetFieldOptions(request);
    }
    
    public System.IO.Stream SchemaCreate(System.IO.Stream request) {
        return base.Channel.SchemaCreate(request);
    }
    
    public System.IO.Stream SchemaRead(System.IO.Stream request) {
        return base.Channel.SchemaRead(request);
    }
    
    public System.IO.Stream SchemaUpdate(System.IO.Stream request) {
        return base.Channel.SchemaUpdate(request);
    }
    
    public System.IO.Stream SchemaDelete(System.IO.Stream request) {
        return base.Channel.SchemaDelete(request);
    }
    
    public System.IO.Stream SchemaGetFieldInfo(System.IO.Stream request) {
        return base.Channel.SchemaGetFieldInfo(request);
    }
    
    public System.IO.Stream SchemaGetFieldOptions(System.IO.Stream request) {
        return base.Channel.SchemaGetFieldOptions(request);
    }
    
    public System.IO.Stream SchemaFolderCreate(System.IO.Stream request) {
        return base.Channel.SchemaFolderCreate(request);
    }
    
    public System.IO.Stream SchemaFolderRead(System.IO.Stream request) {
        return base.Channel.SchemaFolderRead(request);
    }
    
    public System.IO.Stream SchemaFolderUpdate(System.IO.Stream request) {
        return base.Channel.SchemaFolderUpdate(request);
    }
    
    public System.IO.Stream SchemaFolderDelete(System.IO.Stream request) {
        return base.Channel.SchemaFolderDelete(request);
    }
    
    public System.IO.Stream SchemaFolderGetFieldInfo(System.IO.Stream request) {
        return base.Channel.SchemaFolderGetFieldInfo(request);
    }
    
    public System.IO.Stream SchemaFolderGetFieldOptions(System.IO.Stream request) {
        return base.Channel.SchemaFolderGetFieldOptions(request);
    }
    
    public System.IO.Stream ListCreate(System.IO.Stream request) {
        return base.Channel.ListCreate(request);
    }
    
    public System.IO.Stream ListRead(System.IO.Stream request) {
        return base.Channel.ListRead(request);
    }
    
    public System.IO.Stream ListUpdate(System.IO.Stream request) {
        return base.Channel.ListUpdate(request);
    }
    
    public System.IO.Stream ListDelete(System.IO.Stream request) {
        return base.Channel.ListDelete(request);
    }
    
    public System.IO.Stream ListGetFieldInfo(System.IO.Stream request) {
        return base.Channel.ListGetFieldInfo(request);
    }
    
    public System.IO.Stream ListGetFieldOptions(System.IO.Stream request) {
        return base.Channel.ListGetFieldOptions(request);
    }
    
    public System.IO.Stream ActivityCreate(System.IO.Stream request) {
        return base.Channel.ActivityCreate(request);
    }
    
    public System.IO.Stream ActivityRead(System.IO.Stream request) {
        return base.Channel.ActivityRead(request);
    }
    
    public System.IO.Stream ActivityUpdate(System.IO.Stream request) {
        return base.Channel.ActivityUpdate(request);
    }
    
    public System.IO.Stream ActivityDelete(System.IO.Stream request) {
        return base.Channel.ActivityDelete(request);
    }
    
    public System.IO.Stream ActivityGetFieldInfo(System.IO.Stream request) {
        return base.Channel.ActivityGetFieldInfo(request);
    }
    
    public System.IO.Stream ActivityGetFieldOptions(System.IO.Stream request) {
        return base.Channel.ActivityGetFieldOptions(request);
    }
    
    public System.IO.Stream ConfigurationRead(System.IO.Stream request) {
        return base.Channel.ConfigurationRead(request);
    }
    
    public System.IO.Stream ConfigurationSave(System.IO.Stream request) {
        return base.Channel.ConfigurationSave(request);
    }
    
    public System.IO.Stream UserCreate(System.IO.Stream request) {
        return base.Channel.UserCreate(request);
    }
    
    public System.IO.Stream UserRead(System.IO.Stream request) {
        return base.Channel.UserRead(request);
    }
    
    public System.IO.Stream UserUpdate(System.IO.Stream request) {
        return base.Channel.UserUpdate(request);
    }
    
    public System.IO.Stream UserDelete(System.IO.Stream request) {
        return base.Channel.UserDelete(request);
    }
    
    public System.IO.Stream UserGetFieldInfo(System.IO.Stream request) {
        return base.Channel.UserGetFieldInfo(request);
    }
    
    public System.IO.Stream UserGetFieldOptions(System.IO.Stream request) {
        return base.Channel.UserGetFieldOptions(request);
    }
}
}
