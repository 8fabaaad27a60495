namespace ObviLix.PrideRo {
    using System.ServiceModel;
    using System;
    
    
    [ServiceContract(ConfigurationName="PrideRo.IData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IData {
        
        [OperationContract(Action="http://tempuri.org/IData/Authenticate", ReplyAction="http://tempuri.org/IData/AuthenticateResponse")]
        System.IO.Stream Authenticate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TokenValid", ReplyAction="http://tempuri.org/IData/TokenValidResponse")]
        System.IO.Stream TokenValid(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/GetSystemInfo", ReplyAction="http://tempuri.org/IData/GetSystemInfoResponse")]
        System.IO.Stream GetSystemInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/GetSessionInfo", ReplyAction="http://tempuri.org/IData/GetSessionInfoResponse")]
        System.IO.Stream GetSessionInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DatabaseTemplateImport", ReplyAction="http://tempuri.org/IData/DatabaseTemplateImportResponse")]
        ImportResults DatabaseTemplateImport(string token, string[] ImportFileNames, byte[][] ImportFilesData);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryCreate", ReplyAction="http://tempuri.org/IData/AbEntryCreateResponse")]
        System.IO.Stream AbEntryCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryRead", ReplyAction="http://tempuri.org/IData/AbEntryReadResponse")]
        System.IO.Stream AbEntryRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryUpdate", ReplyAction="http://tempuri.org/IData/AbEntryUpdateResponse")]
        System.IO.Stream AbEntryUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryDelete", ReplyAction="http://tempuri.org/IData/AbEntryDeleteResponse")]
        System.IO.Stream AbEntryDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryGetFieldInfo", ReplyAction="http://tempuri.org/IData/AbEntryGetFieldInfoResponse")]
        System.IO.Stream AbEntryGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AbEntryGetFieldOptions", ReplyAction="http://tempuri.org/IData/AbEntryGetFieldOptionsResponse")]
        System.IO.Stream AbEntryGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressCreate", ReplyAction="http://tempuri.org/IData/AddressCreateResponse")]
        System.IO.Stream AddressCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressRead", ReplyAction="http://tempuri.org/IData/AddressReadResponse")]
        System.IO.Stream AddressRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressUpdate", ReplyAction="http://tempuri.org/IData/AddressUpdateResponse")]
        System.IO.Stream AddressUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressDelete", ReplyAction="http://tempuri.org/IData/AddressDeleteResponse")]
        System.IO.Stream AddressDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressGetFieldInfo", ReplyAction="http://tempuri.org/IData/AddressGetFieldInfoResponse")]
        System.IO.Stream AddressGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AddressGetFieldOptions", ReplyAction="http://tempuri.org/IData/AddressGetFieldOptionsResponse")]
        System.IO.Stream AddressGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteCreate", ReplyAction="http://tempuri.org/IData/NoteCreateResponse")]
        System.IO.Stream NoteCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteRead", ReplyAction="http://tempuri.org/IData/NoteReadResponse")]
        System.IO.Stream NoteRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteUpdate", ReplyAction="http://tempuri.org/IData/NoteUpdateResponse")]
        System.IO.Stream NoteUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteDelete", ReplyAction="http://tempuri.org/IData/NoteDeleteResponse")]
        System.IO.Stream NoteDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteGetFieldInfo", ReplyAction="http://tempuri.org/IData/NoteGetFieldInfoResponse")]
        System.IO.Stream NoteGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/NoteGetFieldOptions", ReplyAction="http://tempuri.org/IData/NoteGetFieldOptionsResponse")]
        System.IO.Stream NoteGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentCreate", ReplyAction="http://tempuri.org/IData/DocumentCreateResponse")]
        System.IO.Stream DocumentCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentRead", ReplyAction="http://tempuri.org/IData/DocumentReadResponse")]
        System.IO.Stream DocumentRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentUpdate", ReplyAction="http://tempuri.org/IData/DocumentUpdateResponse")]
        System.IO.Stream DocumentUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentDelete", ReplyAction="http://tempuri.org/IData/DocumentDeleteResponse")]
        System.IO.Stream DocumentDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentGetFieldInfo", ReplyAction="http://tempuri.org/IData/DocumentGetFieldInfoResponse")]
        System.IO.Stream DocumentGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/DocumentGetFieldOptions", ReplyAction="http://tempuri.org/IData/DocumentGetFieldOptionsResponse")]
        System.IO.Stream DocumentGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UploadFile", ReplyAction="http://tempuri.org/IData/UploadFileResponse")]
        bool UploadFile(string token, string key, string fileName, System.IO.MemoryStream fileContents);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityCreate", ReplyAction="http://tempuri.org/IData/OpportunityCreateResponse")]
        System.IO.Stream OpportunityCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityRead", ReplyAction="http://tempuri.org/IData/OpportunityReadResponse")]
        System.IO.Stream OpportunityRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityUpdate", ReplyAction="http://tempuri.org/IData/OpportunityUpdateResponse")]
        System.IO.Stream OpportunityUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityDelete", ReplyAction="http://tempuri.org/IData/OpportunityDeleteResponse")]
        System.IO.Stream OpportunityDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityGetFieldInfo", ReplyAction="http://tempuri.org/IData/OpportunityGetFieldInfoResponse")]
        System.IO.Stream OpportunityGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/OpportunityGetFieldOptions", ReplyAction="http://tempuri.org/IData/OpportunityGetFieldOptionsResponse")]
        System.IO.Stream OpportunityGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseCreate", ReplyAction="http://tempuri.org/IData/CaseCreateResponse")]
        System.IO.Stream CaseCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseRead", ReplyAction="http://tempuri.org/IData/CaseReadResponse")]
        System.IO.Stream CaseRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseUpdate", ReplyAction="http://tempuri.org/IData/CaseUpdateResponse")]
        System.IO.Stream CaseUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseDelete", ReplyAction="http://tempuri.org/IData/CaseDeleteResponse")]
        System.IO.Stream CaseDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseGetFieldInfo", ReplyAction="http://tempuri.org/IData/CaseGetFieldInfoResponse")]
        System.IO.Stream CaseGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CaseGetFieldOptions", ReplyAction="http://tempuri.org/IData/CaseGetFieldOptionsResponse")]
        System.IO.Stream CaseGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentCreate", ReplyAction="http://tempuri.org/IData/AppointmentCreateResponse")]
        System.IO.Stream AppointmentCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentRead", ReplyAction="http://tempuri.org/IData/AppointmentReadResponse")]
        System.IO.Stream AppointmentRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentUpdate", ReplyAction="http://tempuri.org/IData/AppointmentUpdateResponse")]
        System.IO.Stream AppointmentUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentDelete", ReplyAction="http://tempuri.org/IData/AppointmentDeleteResponse")]
        System.IO.Stream AppointmentDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentGetFieldInfo", ReplyAction="http://tempuri.org/IData/AppointmentGetFieldInfoResponse")]
        System.IO.Stream AppointmentGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AppointmentGetFieldOptions", ReplyAction="http://tempuri.org/IData/AppointmentGetFieldOptionsResponse")]
        System.IO.Stream AppointmentGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskCreate", ReplyAction="http://tempuri.org/IData/TaskCreateResponse")]
        System.IO.Stream TaskCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskRead", ReplyAction="http://tempuri.org/IData/TaskReadResponse")]
        System.IO.Stream TaskRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskUpdate", ReplyAction="http://tempuri.org/IData/TaskUpdateResponse")]
        System.IO.Stream TaskUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskDelete", ReplyAction="http://tempuri.org/IData/TaskDeleteResponse")]
        System.IO.Stream TaskDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskGetFieldInfo", ReplyAction="http://tempuri.org/IData/TaskGetFieldInfoResponse")]
        System.IO.Stream TaskGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/TaskGetFieldOptions", ReplyAction="http://tempuri.org/IData/TaskGetFieldOptionsResponse")]
        System.IO.Stream TaskGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomCreate", ReplyAction="http://tempuri.org/IData/CustomCreateResponse")]
        System.IO.Stream CustomCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomRead", ReplyAction="http://tempuri.org/IData/CustomReadResponse")]
        System.IO.Stream CustomRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomUpdate", ReplyAction="http://tempuri.org/IData/CustomUpdateResponse")]
        System.IO.Stream CustomUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomDelete", ReplyAction="http://tempuri.org/IData/CustomDeleteResponse")]
        System.IO.Stream CustomDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomGetFieldInfo", ReplyAction="http://tempuri.org/IData/CustomGetFieldInfoResponse")]
        System.IO.Stream CustomGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomGetFieldOptions", ReplyAction="http://tempuri.org/IData/CustomGetFieldOptionsResponse")]
        System.IO.Stream CustomGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildCreate", ReplyAction="http://tempuri.org/IData/CustomChildCreateResponse")]
        System.IO.Stream CustomChildCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildRead", ReplyAction="http://tempuri.org/IData/CustomChildReadResponse")]
        System.IO.Stream CustomChildRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildUpdate", ReplyAction="http://tempuri.org/IData/CustomChildUpdateResponse")]
        System.IO.Stream CustomChildUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildDelete", ReplyAction="http://tempuri.org/IData/CustomChildDeleteResponse")]
        System.IO.Stream CustomChildDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildGetFieldInfo", ReplyAction="http://tempuri.org/IData/CustomChildGetFieldInfoResponse")]
        System.IO.Stream CustomChildGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/CustomChildGetFieldOptions", ReplyAction="http://tempuri.org/IData/CustomChildGetFieldOptionsResponse")]
        System.IO.Stream CustomChildGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogCreate", ReplyAction="http://tempuri.org/IData/SearchCatalogCreateResponse")]
        System.IO.Stream SearchCatalogCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogRead", ReplyAction="http://tempuri.org/IData/SearchCatalogReadResponse")]
        System.IO.Stream SearchCatalogRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogUpdate", ReplyAction="http://tempuri.org/IData/SearchCatalogUpdateResponse")]
        System.IO.Stream SearchCatalogUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogDelete", ReplyAction="http://tempuri.org/IData/SearchCatalogDeleteResponse")]
        System.IO.Stream SearchCatalogDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogGetFieldInfo", ReplyAction="http://tempuri.org/IData/SearchCatalogGetFieldInfoResponse")]
        System.IO.Stream SearchCatalogGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SearchCatalogGetFieldOptions", ReplyAction="http://tempuri.org/IData/SearchCatalogGetFieldOptionsResponse")]
        System.IO.Stream SearchCatalogGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileCreate", ReplyAction="http://tempuri.org/IData/EmailProfileCreateResponse")]
        System.IO.Stream EmailProfileCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileRead", ReplyAction="http://tempuri.org/IData/EmailProfileReadResponse")]
        System.IO.Stream EmailProfileRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileUpdate", ReplyAction="http://tempuri.org/IData/EmailProfileUpdateResponse")]
        System.IO.Stream EmailProfileUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileDelete", ReplyAction="http://tempuri.org/IData/EmailProfileDeleteResponse")]
        System.IO.Stream EmailProfileDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileGetFieldInfo", ReplyAction="http://tempuri.org/IData/EmailProfileGetFieldInfoResponse")]
        System.IO.Stream EmailProfileGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/EmailProfileGetFieldOptions", ReplyAction="http://tempuri.org/IData/EmailProfileGetFieldOptionsResponse")]
        System.IO.Stream EmailProfileGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogCreate", ReplyAction="http://tempuri.org/IData/AuditLogCreateResponse")]
        System.IO.Stream AuditLogCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogRead", ReplyAction="http://tempuri.org/IData/AuditLogReadResponse")]
        System.IO.Stream AuditLogRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogUpdate", ReplyAction="http://tempuri.org/IData/AuditLogUpdateResponse")]
        System.IO.Stream AuditLogUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogDelete", ReplyAction="http://tempuri.org/IData/AuditLogDeleteResponse")]
        System.IO.Stream AuditLogDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogGetFieldInfo", ReplyAction="http://tempuri.org/IData/AuditLogGetFieldInfoResponse")]
        System.IO.Stream AuditLogGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/AuditLogGetFieldOptions", ReplyAction="http://tempuri.org/IData/AuditLogGetFieldOptionsResponse")]
        System.IO.Stream AuditLogGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaCreate", ReplyAction="http://tempuri.org/IData/SchemaCreateResponse")]
        System.IO.Stream SchemaCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaRead", ReplyAction="http://tempuri.org/IData/SchemaReadResponse")]
        System.IO.Stream SchemaRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaUpdate", ReplyAction="http://tempuri.org/IData/SchemaUpdateResponse")]
        System.IO.Stream SchemaUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaDelete", ReplyAction="http://tempuri.org/IData/SchemaDeleteResponse")]
        System.IO.Stream SchemaDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaGetFieldInfo", ReplyAction="http://tempuri.org/IData/SchemaGetFieldInfoResponse")]
        System.IO.Stream SchemaGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaGetFieldOptions", ReplyAction="http://tempuri.org/IData/SchemaGetFieldOptionsResponse")]
        System.IO.Stream SchemaGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderCreate", ReplyAction="http://tempuri.org/IData/SchemaFolderCreateResponse")]
        System.IO.Stream SchemaFolderCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderRead", ReplyAction="http://tempuri.org/IData/SchemaFolderReadResponse")]
        System.IO.Stream SchemaFolderRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderUpdate", ReplyAction="http://tempuri.org/IData/SchemaFolderUpdateResponse")]
        System.IO.Stream SchemaFolderUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderDelete", ReplyAction="http://tempuri.org/IData/SchemaFolderDeleteResponse")]
        System.IO.Stream SchemaFolderDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderGetFieldInfo", ReplyAction="http://tempuri.org/IData/SchemaFolderGetFieldInfoResponse")]
        System.IO.Stream SchemaFolderGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/SchemaFolderGetFieldOptions", ReplyAction="http://tempuri.org/IData/SchemaFolderGetFieldOptionsResponse")]
        System.IO.Stream SchemaFolderGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListCreate", ReplyAction="http://tempuri.org/IData/ListCreateResponse")]
        System.IO.Stream ListCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListRead", ReplyAction="http://tempuri.org/IData/ListReadResponse")]
        System.IO.Stream ListRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListUpdate", ReplyAction="http://tempuri.org/IData/ListUpdateResponse")]
        System.IO.Stream ListUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListDelete", ReplyAction="http://tempuri.org/IData/ListDeleteResponse")]
        System.IO.Stream ListDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListGetFieldInfo", ReplyAction="http://tempuri.org/IData/ListGetFieldInfoResponse")]
        System.IO.Stream ListGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ListGetFieldOptions", ReplyAction="http://tempuri.org/IData/ListGetFieldOptionsResponse")]
        System.IO.Stream ListGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityCreate", ReplyAction="http://tempuri.org/IData/ActivityCreateResponse")]
        System.IO.Stream ActivityCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityRead", ReplyAction="http://tempuri.org/IData/ActivityReadResponse")]
        System.IO.Stream ActivityRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityUpdate", ReplyAction="http://tempuri.org/IData/ActivityUpdateResponse")]
        System.IO.Stream ActivityUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityDelete", ReplyAction="http://tempuri.org/IData/ActivityDeleteResponse")]
        System.IO.Stream ActivityDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityGetFieldInfo", ReplyAction="http://tempuri.org/IData/ActivityGetFieldInfoResponse")]
        System.IO.Stream ActivityGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ActivityGetFieldOptions", ReplyAction="http://tempuri.org/IData/ActivityGetFieldOptionsResponse")]
        System.IO.Stream ActivityGetFieldOptions(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ConfigurationRead", ReplyAction="http://tempuri.org/IData/ConfigurationReadResponse")]
        System.IO.Stream ConfigurationRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/ConfigurationSave", ReplyAction="http://tempuri.org/IData/ConfigurationSaveResponse")]
        System.IO.Stream ConfigurationSave(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserCreate", ReplyAction="http://tempuri.org/IData/UserCreateResponse")]
        System.IO.Stream UserCreate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserRead", ReplyAction="http://tempuri.org/IData/UserReadResponse")]
        System.IO.Stream UserRead(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserUpdate", ReplyAction="http://tempuri.org/IData/UserUpdateResponse")]
        System.IO.Stream UserUpdate(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserDelete", ReplyAction="http://tempuri.org/IData/UserDeleteResponse")]
        System.IO.Stream UserDelete(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserGetFieldInfo", ReplyAction="http://tempuri.org/IData/UserGetFieldInfoResponse")]
        System.IO.Stream UserGetFieldInfo(System.IO.Stream request);

        [OperationContract(Action="http://tempuri.org/IData/UserGetFieldOptions", ReplyAction="http://tempuri.org/IData/UserGetFieldOptionsResponse")]
        System.IO.Stream UserGetFieldOptions(System.IO.Stream request);
    }
}
