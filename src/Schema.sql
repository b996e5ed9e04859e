-- Tables of the entities that DataContext maps (entity X in table XSet, key Id) and of the
-- tables and views that the DAOs' SQL reads.
CREATE TABLE ActionTypeSet (Id INTEGER PRIMARY KEY);
CREATE TABLE EcisExportSet (Id INTEGER PRIMARY KEY, Operation_Id BIGINT, Inspector_Id BIGINT, ExportDate DATETIME NOT NULL, FileName NVARCHAR(255));
CREATE TABLE GISGMPChargeSet (Id INTEGER PRIMARY KEY, Operation_Id BIGINT);
CREATE TABLE InspectorSet (Id INTEGER PRIMARY KEY, FullName NVARCHAR(255), Inspectorate_Id BIGINT);
CREATE TABLE InspectorateSet (Id INTEGER PRIMARY KEY, Code INT NOT NULL, RegionCode INT NOT NULL);
CREATE TABLE LogSelectSet (Id INTEGER PRIMARY KEY, RegisterName NVARCHAR(255), Text NVARCHAR(1000), Date DATETIME NOT NULL, Inspector_Id BIGINT);
CREATE TABLE MedicalCertificateOperationSet (Id INTEGER PRIMARY KEY);
CREATE TABLE NotificationSet (Id INTEGER PRIMARY KEY, Inspector_Id BIGINT NOT NULL, Inspectorate_Id BIGINT, InspectorSent_Id BIGINT, NotificationParent_Id BIGINT,
    NotificationType_Id BIGINT, CreationDate DATETIME NOT NULL, IsRead BIT NOT NULL, IsShow BIT);
CREATE TABLE OperationSet (Id INTEGER PRIMARY KEY, EPGUStatement_Id NVARCHAR(50), Inspector_Id BIGINT NOT NULL, OperationType_Id BIGINT NOT NULL,
    OperationDate DATETIME NOT NULL, Person_Id BIGINT, IsNotPayment BIT NOT NULL, Note NVARCHAR(1000), OtherRegion BIT NOT NULL,
    PercentDiscountGP DECIMAL(18, 2), PercentDiscountSB DECIMAL(18, 2), SubmittedDocument NVARCHAR(1000));
CREATE TABLE OperationSpecialDocumentSet (Id INTEGER PRIMARY KEY, Operation_Id BIGINT, SpecialDocument_Id BIGINT, SpecialDocumentType_Id BIGINT);
CREATE TABLE OperationSpecialDocumentPurposeSet (Id INTEGER PRIMARY KEY);
CREATE TABLE OperationTypeSet (Id INTEGER PRIMARY KEY, Name NVARCHAR(255));
CREATE TABLE PaidActionSet (Id INTEGER PRIMARY KEY, Operation_Id BIGINT, InternalPaidActionType_Id BIGINT, Price DECIMAL(18, 2), Paid DECIMAL(18, 2));
CREATE TABLE PaidActionTypeSet (Id INTEGER PRIMARY KEY, ActionType_Id BIGINT, PaymentGroup_Id BIGINT);
CREATE TABLE PaymentGroupSet (Id INTEGER PRIMARY KEY);
CREATE TABLE PercentDiscountTypeSet (Id INTEGER PRIMARY KEY, PaymentGroup_Id BIGINT, OperationType_Id BIGINT, PercentDiscount INT NOT NULL);
CREATE TABLE PersonSet (Id INTEGER PRIMARY KEY, PersonNumber BIGINT NOT NULL, Inspectorate_Id BIGINT);
CREATE TABLE PhotocopySet (Id INTEGER PRIMARY KEY, Operation_Id BIGINT);
CREATE TABLE ReceiptInvoiceWaybillSet (Id INTEGER PRIMARY KEY, Inspector_Id BIGINT);
CREATE TABLE SpecialDocumentSet (Id INTEGER PRIMARY KEY, Number INT NOT NULL, SpecialDocumentBlock_Id BIGINT);
CREATE TABLE SpecialDocumentBlockSet (Id INTEGER PRIMARY KEY, Serie NVARCHAR(20), Subtype_Id BIGINT, ReceiptInvoiceWaybill_Id BIGINT);
CREATE TABLE SpecialDocumentStateSet (Id INTEGER PRIMARY KEY, SpecialDocument_Id BIGINT, SpecialDocumentStateType_Id BIGINT);
CREATE TABLE SpecialDocumentStateTypeSet (Id INTEGER PRIMARY KEY);
CREATE TABLE SpecialDocumentSubtypeSet (Id INTEGER PRIMARY KEY, SpecialDocumentType_Id BIGINT);
CREATE TABLE SpecialDocumentTypeSet (Id INTEGER PRIMARY KEY);
CREATE TABLE SubmittedDocumentTypeSet (Id INTEGER PRIMARY KEY, Name NVARCHAR(255));
CREATE TABLE TradingOrganizationIssueWaybillSet (Id INTEGER PRIMARY KEY);
CREATE TABLE TradingSpecialDocumentBlockSet (Id INTEGER PRIMARY KEY, Serie NVARCHAR(20), StartNumber INT NOT NULL, EndNumber INT NOT NULL, Subtype_Id BIGINT,
    TradingOrganizationIssueWaybill_Id BIGINT);
CREATE TABLE USMTCarDeregistrationOperationSet (Id INTEGER PRIMARY KEY, CreatedOn DATETIME);
CREATE TABLE USMTCheckupOperationSet (Id INTEGER PRIMARY KEY, Inspectorate_Id BIGINT, CreatedOn DATETIME);
CREATE TABLE USMTCommonCertificateOperationSet (Id INTEGER PRIMARY KEY, CreatedOn DATETIME, LastName NVARCHAR(255), FirstName NVARCHAR(255),
    MiddleName NVARCHAR(255), Birthday DATETIME, DocumentSeries NVARCHAR(20), DocumentNumber NVARCHAR(20));
CREATE TABLE USMTInformationMessageSet (Id INTEGER PRIMARY KEY, Inspectorate_Id BIGINT, CreatedOn DATETIME, IsSent BIT NOT NULL);
CREATE TABLE WorkOnLineSet (Id INTEGER PRIMARY KEY, Number BIGINT, OperationDate DATETIME NOT NULL, Inspector_Id BIGINT, EventType_Id BIGINT,
    USMTInformationMessage_Id BIGINT, Person_Id BIGINT, DriverPerson_Id BIGINT, PlacemanPerson_Id BIGINT, Raid_Id BIGINT);
CREATE TABLE WorkOnLineRaidSet (Id INTEGER PRIMARY KEY, Number BIGINT, RaidDate DATETIME NOT NULL, Inspector_Id BIGINT, EventType_Id BIGINT);
CREATE TABLE WorkOnLineRaidEventTypeSet (Id INTEGER PRIMARY KEY);
CREATE TABLE WorkOnLineRaidOtherInspectorSet (Id INTEGER PRIMARY KEY, Raid_Id BIGINT, Inspector_Id BIGINT NOT NULL);
CREATE TABLE WorkOnLineViolationTypeSet (Id INTEGER PRIMARY KEY);

-- Price is what the operation's payments charge, Paid what was paid on them, RestWeb what is
-- left to pay.
CREATE VIEW vwOperation AS
SELECT o.Id, o.Id AS Operation_Id, o.OperationDate, o.OperationType_Id, t.Name AS OperationTypeName, o.Person_Id, p.PersonNumber,
    o.Inspector_Id, i.Inspectorate_Id, o.EPGUStatement_Id, o.Note, s.Price, s.Paid, s.Price - s.Paid AS RestWeb
FROM OperationSet o
JOIN OperationTypeSet t ON t.Id = o.OperationType_Id
LEFT JOIN PersonSet p ON p.Id = o.Person_Id
LEFT JOIN InspectorSet i ON i.Id = o.Inspector_Id
LEFT JOIN (SELECT Operation_Id, SUM(Price) AS Price, SUM(Paid) AS Paid FROM PaidActionSet GROUP BY Operation_Id) s ON s.Operation_Id = o.Id;

CREATE VIEW vwGISGMPOperation AS SELECT * FROM vwOperation;

CREATE VIEW vwEcisExportOperation AS
SELECT v.Id, NULL AS OperationTypeModuleName, v.OperationTypeName, v.OperationDate, v.OperationType_Id, v.Note, NULL AS Name, NULL AS Address,
    NULL AS PersonGroupName, v.PersonNumber, NULL AS Inn, i.FullName AS InspectorName, ins.Code AS InspectorateCode, v.Price, v.Paid, v.RestWeb,
    e.Id IS NOT NULL AS IsActive, e.FileName, NULL AS InspectorateName, NULL AS BillSupplierBillID, NULL AS KBK, v.Inspectorate_Id
FROM vwOperation v
LEFT JOIN InspectorSet i ON i.Id = v.Inspector_Id
LEFT JOIN InspectorateSet ins ON ins.Id = v.Inspectorate_Id
LEFT JOIN EcisExportSet e ON e.Operation_Id = v.Id;

-- FullName is the recipient's name.
CREATE VIEW vwNotification AS
SELECT n.Id, n.Inspector_Id, n.Inspectorate_Id, n.InspectorSent_Id, n.NotificationParent_Id, n.NotificationType_Id, n.CreationDate, n.IsRead,
    n.IsShow, i.FullName, CAST(0 AS BIT) AS IsSent
FROM NotificationSet n
LEFT JOIN InspectorSet i ON i.Id = n.Inspector_Id;

CREATE VIEW vwUSMTCarDeregistrationOperation AS SELECT Id, CreatedOn FROM USMTCarDeregistrationOperationSet;
CREATE VIEW vwUSMTCheckupOperation AS SELECT Id, Inspectorate_Id, CreatedOn FROM USMTCheckupOperationSet;
CREATE VIEW vwUSMTCommonCertificateOperation AS
SELECT Id, CreatedOn, LastName, FirstName, MiddleName, Birthday, DocumentSeries, DocumentNumber FROM USMTCommonCertificateOperationSet;
CREATE VIEW vwUSMTInformationMessage AS SELECT Id, Inspectorate_Id, CreatedOn, IsSent FROM USMTInformationMessageSet;

CREATE VIEW vwWorkOnLine AS
SELECT w.Id, w.Number, w.OperationDate, i.Inspectorate_Id FROM WorkOnLineSet w LEFT JOIN InspectorSet i ON i.Id = w.Inspector_Id;
CREATE VIEW vwWorkOnLineRaid AS
SELECT r.Id, r.Number, r.RaidDate, i.Inspectorate_Id FROM WorkOnLineRaidSet r LEFT JOIN InspectorSet i ON i.Id = r.Inspector_Id;
