-- Stand-in for the fax server's SQL Server database "gartevio": the tables, functions and seed
-- data that the web app's own T-SQL reads, in PostgreSQL (schema dbo). Loaded by
-- scripts/start.sh into a fresh database; the TDS stand-in runs the pages' statements on it.
DROP SCHEMA IF EXISTS dbo CASCADE;
CREATE SCHEMA dbo;
SET search_path = dbo, public;

-- T-SQL concatenates strings with + and compares numbers with LIKE (ILIKE once translated, as
-- SQL Server's default collation ignores case).
CREATE FUNCTION dbo.text_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.text_concat);
CREATE FUNCTION dbo.bigint_like(bigint, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text ILIKE $2 $$;
CREATE OPERATOR dbo.~~* (LEFTARG = bigint, RIGHTARG = text, FUNCTION = dbo.bigint_like);

CREATE TABLE fxtb_Domains (xDomainID bigint PRIMARY KEY, xDomainName text NOT NULL);
CREATE TABLE fxtb_Users (
  xUserID bigint PRIMARY KEY, xDomainID bigint NOT NULL REFERENCES fxtb_Domains,
  xUserName text NOT NULL UNIQUE, xPassword text NOT NULL, xMfpSyncID text);
CREATE TABLE fxtb_Users_Cfg (xUserID bigint REFERENCES fxtb_Users, xCfgKey text, xCfgValue text, PRIMARY KEY (xUserID, xCfgKey));
-- xVisibilityID: 1 own, 2 domain, 3 everyone.
CREATE TABLE fxtb_Contacts (
  xContactID bigserial PRIMARY KEY, xUserID bigint REFERENCES fxtb_Users, xDomainID bigint REFERENCES fxtb_Domains,
  xDisplayName text, xCompName text, xIsSelfContact smallint NOT NULL DEFAULT 0, xVisibilityID int NOT NULL DEFAULT 2);
-- xAddressTypeID: 1 e-mail, 2 fax, 9 raw fax, 10 phone.
CREATE TABLE fxtb_Address_Types (xAddressTypeID int PRIMARY KEY, xTypeName text NOT NULL);
CREATE TABLE fxtb_Contact_Addresses (
  xAddressID bigserial PRIMARY KEY, xContactID bigint REFERENCES fxtb_Contacts, xAddressTypeID int REFERENCES fxtb_Address_Types,
  xDisplayAddress text, xIsPrimary smallint NOT NULL DEFAULT 1);
-- xDocTypeID: 1 document, 2 cover page.
CREATE TABLE fxtb_Documents (
  xDocumentID bigserial PRIMARY KEY, xDocTypeID int NOT NULL, xUserID bigint, xDomainID bigint, xVisibilityID int NOT NULL DEFAULT 1,
  xDocName text, xUploadPath text, xDocFileExt text, xIsMerge boolean NOT NULL DEFAULT false, xFileBytes bytea);
-- xMsgTypeID: 1 outbound fax, 2 inbound fax.
CREATE TABLE fxtb_Msg_Types (xMsgTypeID int PRIMARY KEY, xTypeDef text NOT NULL);
CREATE TABLE fxtb_Messages (
  xMessageID bigserial PRIMARY KEY, xMsgNo bigint, xMsgTypeID int REFERENCES fxtb_Msg_Types, xUserID bigint, xDomainID bigint,
  xCrDate timestamp NOT NULL DEFAULT now(), xScheduleDate timestamp, xCompleteDate timestamp,
  xSubject text, xNote text, xSenderName text, xSenderCompName text, xBillingCode text,
  xPriority int NOT NULL DEFAULT 50, xIsOnHold boolean NOT NULL DEFAULT false,
  xNotifyOnSuccess boolean NOT NULL DEFAULT false, xNotifyOnFail boolean NOT NULL DEFAULT false);
-- xFolderID 1001: received faxes.
CREATE TABLE fxtb_Messages_Owners (
  xUserMsgID bigserial PRIMARY KEY, xMessageID bigint REFERENCES fxtb_Messages, xUserID bigint REFERENCES fxtb_Users,
  xFolderID int NOT NULL, xIsDeleted smallint NOT NULL DEFAULT 0);
CREATE TABLE fxtb_Msg_TransactAs_Types (xTransactAsTypeID int PRIMARY KEY, xTypeDef text NOT NULL);
-- xTransactStatus: 0 completed, 1 failed, 3 processing, 5 in queue, 16 rendering failed, ...
CREATE TABLE fxtb_Messages_Transacts (
  xMsgTransactID bigserial PRIMARY KEY, xParentMsgTransactID bigint, xMessageID bigint REFERENCES fxtb_Messages,
  xMsgTransactSeq int NOT NULL DEFAULT 1, xCrDate timestamp NOT NULL DEFAULT now(), xTransactStatus int NOT NULL DEFAULT 5,
  xMsgCompleteDate timestamp, xTransactAsTypeID int NOT NULL DEFAULT 1, xRecpCompName text, xRecpName text, xMsgDisplayAddr text,
  xAddressTypeID int, xLocalCSID text, xDocumentID bigint, xFaxDialString text, xIsNotifyTransaction smallint NOT NULL DEFAULT 0);
CREATE TABLE fxtb_Messages_Transacts_Notify (
  xMsgTransactID bigint REFERENCES fxtb_Messages_Transacts, xAddressTypeID int, xDisplayAddress text);
-- One row for each transmission attempt of a transaction.
CREATE TABLE fxtb_Xmit_Attempts (
  xMsgTransactID bigint REFERENCES fxtb_Messages_Transacts, xAttempt int NOT NULL, xPageCount int, xPagesSent int,
  xXmitTime int, xErrID int, xErrInfo text, xRemoteCSID text, xSpeed text, xCallerID text, PRIMARY KEY (xMsgTransactID, xAttempt));
CREATE TABLE fxtb_Messages_Docs (
  xMessageID bigint REFERENCES fxtb_Messages, xDocumentID bigint REFERENCES fxtb_Documents, xDocSeq int NOT NULL,
  xIsMerge boolean NOT NULL DEFAULT false, PRIMARY KEY (xMessageID, xDocSeq));
CREATE TABLE fxtb_Messages_Tracking (xMessageID bigint REFERENCES fxtb_Messages, xTrackLabel text, xTrackValue text);
CREATE TABLE fxtb_messages_barcodes (xMessageID bigint REFERENCES fxtb_Messages, xAppearInPage int, xBarcodeValue text, xBarCodeType text);
CREATE TABLE fxtb_WF_Render (xSourceID bigint, xErrorInfo text);
CREATE TABLE fxtb_WF_Render_Jobs (xSourceID bigint, xSourceTypeID int, xErrorInfo text);

CREATE FUNCTION fxfn_DomainID_get(uid bigint) RETURNS bigint LANGUAGE sql STABLE AS
  $$ SELECT xDomainID FROM dbo.fxtb_Users WHERE xUserID = uid $$;
CREATE FUNCTION fxfn_User_Cfg_get(uid bigint, cfgkey text) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xCfgValue FROM dbo.fxtb_Users_Cfg WHERE xUserID = uid AND xCfgKey = cfgkey $$;
CREATE FUNCTION fxfn_User_UserName_get(uid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xUserName FROM dbo.fxtb_Users WHERE xUserID = uid $$;
CREATE FUNCTION fxfn_Domain_DomainName_get(did bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xDomainName FROM dbo.fxtb_Domains WHERE xDomainID = did $$;
CREATE FUNCTION fxfn_Msg_TypeDef_get(typeid int) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xTypeDef FROM dbo.fxtb_Msg_Types WHERE xMsgTypeID = typeid $$;
CREATE FUNCTION fxfn_Msg_TransactAsTypeDef_get(typeid int) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xTypeDef FROM dbo.fxtb_Msg_TransactAs_Types WHERE xTransactAsTypeID = typeid $$;
CREATE FUNCTION fxfn_Address_TypeName_get(typeid int) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT xTypeName FROM dbo.fxtb_Address_Types WHERE xAddressTypeID = typeid $$;
CREATE FUNCTION fxfn_Msg_Tracking_Concat(msgid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT string_agg(xTrackValue, ', ') FROM dbo.fxtb_Messages_Tracking WHERE xMessageID = msgid AND xTrackValue <> '' $$;
CREATE FUNCTION fxfn_Msg_XsactCount_get(msgid bigint, status int) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT count(*)::int FROM dbo.fxtb_Messages_Transacts WHERE xMessageID = msgid AND xTransactStatus = status AND xIsNotifyTransaction = 0 $$;
-- The message's top (first, not notify) transaction gives the status shown for the message.
CREATE FUNCTION fxfn_Msg_TopXsact_get(msgid bigint) RETURNS bigint LANGUAGE sql STABLE AS
  $$ SELECT xMsgTransactID FROM dbo.fxtb_Messages_Transacts WHERE xMessageID = msgid AND xIsNotifyTransaction = 0
     ORDER BY xMsgTransactSeq, xMsgTransactID LIMIT 1 $$;
-- The last attempt of a transaction.
CREATE FUNCTION fxfn_Xmit_Last(tid bigint) RETURNS dbo.fxtb_Xmit_Attempts LANGUAGE sql STABLE AS
  $$ SELECT * FROM dbo.fxtb_Xmit_Attempts WHERE xMsgTransactID = tid ORDER BY xAttempt DESC LIMIT 1 $$;
CREATE FUNCTION fxfn_XmitAttemptCount_get_byXsact(tid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT count(*)::int FROM dbo.fxtb_Xmit_Attempts WHERE xMsgTransactID = tid $$;
CREATE FUNCTION fxfn_XmitPageCount_get_byXsact(tid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xPageCount $$;
CREATE FUNCTION fxfn_XmitPageSent_get_byXsact(tid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xPagesSent $$;
CREATE FUNCTION fxfn_XmitTime_get_byXsact(tid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT sum(xXmitTime)::int FROM dbo.fxtb_Xmit_Attempts WHERE xMsgTransactID = tid $$;
CREATE FUNCTION fxfn_XmitErrID_get_byXsact(tid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xErrID $$;
CREATE FUNCTION fxfn_XmitErrInfo_get_byXsact(tid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xErrInfo $$;
CREATE FUNCTION fxfn_XmitRemoteCSID_get_byXsact(tid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xRemoteCSID $$;
CREATE FUNCTION fxfn_XmitSpeed_get_byXsact(tid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(tid)).xSpeed $$;
CREATE FUNCTION fxfn_XmitCallerID_get_byMsg(msgid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT (dbo.fxfn_Xmit_Last(dbo.fxfn_Msg_TopXsact_get(msgid))).xCallerID $$;
CREATE FUNCTION fxfn_Msg_TopXsactPageCount_get(msgid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT dbo.fxfn_XmitPageCount_get_byXsact(dbo.fxfn_Msg_TopXsact_get(msgid)) $$;
-- Last status shown in a user's folder: the top transaction's status.
CREATE FUNCTION fxfn_msg_LSS_info_get(msgid bigint, usermsgid bigint) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT t.xTransactStatus FROM dbo.fxtb_Messages_Transacts t
     JOIN dbo.fxtb_Messages_Owners o ON o.xMessageID = t.xMessageID AND o.xUserMsgID = usermsgid
     WHERE t.xMsgTransactID = dbo.fxfn_Msg_TopXsact_get(msgid) $$;
CREATE FUNCTION fxfn_Msg_LSS_ErrInfo_get(msgid bigint, usermsgid bigint) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT CASE WHEN dbo.fxfn_msg_LSS_info_get(msgid, usermsgid) IN (1, 21)
                 THEN dbo.fxfn_XmitErrInfo_get_byXsact(dbo.fxfn_Msg_TopXsact_get(msgid)) ELSE '' END $$;

-- Seed data.
INSERT INTO fxtb_Domains VALUES (1, 'OFFICE');
INSERT INTO fxtb_Users VALUES (5, 1, 'jsmith', 'secret', NULL), (6, 1, 'mlee', 'letmein', 'CARD-0006'), (7, 1, 'tkato', 'welcome', NULL),
  (1, 1, 'system', 'system', NULL);
INSERT INTO fxtb_Users_Cfg VALUES (5, 'COMPANY.NAME', 'Example Trading'), (6, 'COMPANY.NAME', 'Example Trading');
INSERT INTO fxtb_Address_Types VALUES (1, 'E-mail'), (2, 'Fax'), (9, 'Raw Fax'), (10, 'Phone');
INSERT INTO fxtb_Msg_Types VALUES (1, 'Outbound Fax'), (2, 'Inbound Fax');
INSERT INTO fxtb_Msg_TransactAs_Types VALUES (1, 'Send'), (2, 'Receive');
INSERT INTO fxtb_Contacts (xContactID, xUserID, xDomainID, xDisplayName, xCompName, xIsSelfContact, xVisibilityID) VALUES
  (1, 5, 1, 'John Smith', 'Example Trading', 1, 1),
  (2, 6, 1, 'Mary Lee', 'Example Trading', 1, 1),
  (3, 5, 1, 'Alice Archer', 'Archer Imports', 0, 2),
  (4, 5, 1, 'Bob Brown', 'Brown Logistics', 0, 2),
  (5, 5, 1, 'Carol Chen', 'Chen Consulting', 0, 3),
  (6, 5, 1, 'David Diaz', 'Diaz Motors', 0, 2),
  (7, 5, 1, 'Erin Evans', 'Evans Printing', 0, 2),
  (8, 5, 1, 'Frank Fox', 'Fox Legal', 0, 2),
  (9, 5, 1, 'Grace Green', 'Green Foods', 0, 2),
  (10, 5, 1, 'Henry Hall', 'Hall Hardware', 0, 2),
  (11, 5, 1, 'Irene Ives', 'Ives Insurance', 0, 1),
  (12, 6, 1, 'Jack Jones', 'Jones Joinery', 0, 1),
  (13, 7, 1, 'Taro Kato', NULL, 1, 1);
SELECT setval('fxtb_contacts_xcontactid_seq', 13);
INSERT INTO fxtb_Contact_Addresses (xContactID, xAddressTypeID, xDisplayAddress, xIsPrimary) VALUES
  (1, 1, 'jsmith@example.com', 1), (1, 2, '+1 555 0100', 1), (1, 10, '+1 555 0101', 1),
  (2, 1, 'mlee@example.com', 1), (2, 2, '+1 555 0200', 1),
  (3, 2, '+1 555 0301', 1), (3, 1, 'alice@archer.example', 1),
  (4, 2, '+1 555 0401', 1), (4, 10, '+1 555 0402', 1),
  (5, 9, '15550501', 1),
  (6, 2, '+1 555 0601', 1), (7, 2, '+1 555 0701', 1), (8, 2, '+1 555 0801', 1),
  (9, 2, '+1 555 0901', 1), (10, 2, '+1 555 1001', 1), (11, 2, '+1 555 1101', 1), (12, 2, '+1 555 1201', 1);
INSERT INTO fxtb_Documents (xDocumentID, xDocTypeID, xUserID, xDomainID, xVisibilityID, xDocName, xUploadPath, xDocFileExt, xIsMerge) VALUES
  (1, 2, 5, 1, 1, 'Standard Cover', 'covers/standard.doc', 'doc', true),
  (2, 2, 6, 1, 3, 'Urgent Cover', 'covers/urgent.doc', 'doc', true);
INSERT INTO fxtb_Documents (xDocumentID, xDocTypeID, xUserID, xDomainID, xDocName, xDocFileExt, xFileBytes) VALUES
  (3, 1, 5, 1, 'received-1001.tif', 'tif', decode('49492a00080000000000', 'hex')),
  (4, 1, 5, 1, 'received-1002.tif', 'tif', decode('49492a00080000000000', 'hex')),
  (5, 1, 5, 1, 'received-1003.tif', 'tif', decode('49492a00080000000000', 'hex'));
SELECT setval('fxtb_documents_xdocumentid_seq', 5);
INSERT INTO fxtb_Messages (xMessageID, xMsgNo, xMsgTypeID, xUserID, xDomainID, xCrDate, xCompleteDate, xSubject, xSenderName, xSenderCompName) VALUES
  (1001, 1001, 2, 5, 1, '2026-11-02 09:15', '2026-11-02 09:16', 'Order 4411', 'Archer Imports', 'Archer Imports'),
  (1002, 1002, 2, 5, 1, '2026-11-03 14:40', '2026-11-03 14:41', 'Invoice 77', 'Brown Logistics', 'Brown Logistics'),
  (1003, 1003, 2, 5, 1, '2026-11-04 08:05', NULL, 'Delivery note', 'Chen Consulting', 'Chen Consulting');
INSERT INTO fxtb_Messages (xMessageID, xMsgNo, xMsgTypeID, xUserID, xDomainID, xCrDate, xCompleteDate, xSubject, xSenderName, xSenderCompName)
  SELECT n, n, 2, 5, 1, timestamp '2026-11-05 10:00' + (n - 1004) * interval '1 hour', timestamp '2026-11-05 10:01' + (n - 1004) * interval '1 hour',
         'Price list ' || n, 'Supplier ' || n, 'Supplier ' || n FROM generate_series(1004, 1010) n;
SELECT setval('fxtb_messages_xmessageid_seq', 1010);
INSERT INTO fxtb_Messages_Owners (xMessageID, xUserID, xFolderID) SELECT n, 5, 1001 FROM generate_series(1001, 1010) n;
INSERT INTO fxtb_Messages_Transacts (xMsgTransactID, xMessageID, xTransactStatus, xCrDate, xMsgCompleteDate, xTransactAsTypeID, xRecpName, xMsgDisplayAddr, xAddressTypeID, xLocalCSID, xDocumentID) VALUES
  (1, 1001, 0, '2026-11-02 09:15', '2026-11-02 09:16', 2, 'John Smith', '+1 555 0100', 2, 'EXAMPLE FAX', 3),
  (2, 1002, 0, '2026-11-03 14:40', '2026-11-03 14:41', 2, 'John Smith', '+1 555 0100', 2, 'EXAMPLE FAX', 4),
  (3, 1003, 1, '2026-11-04 08:05', NULL, 2, 'John Smith', '+1 555 0100', 2, 'EXAMPLE FAX', 5);
INSERT INTO fxtb_Messages_Transacts (xMsgTransactID, xMessageID, xTransactStatus, xCrDate, xMsgCompleteDate, xTransactAsTypeID, xRecpName, xMsgDisplayAddr, xAddressTypeID, xLocalCSID)
  SELECT n - 1000, n, 0, m.xCrDate, m.xCompleteDate, 2, 'John Smith', '+1 555 0100', 2, 'EXAMPLE FAX'
  FROM generate_series(1004, 1010) n JOIN fxtb_Messages m ON m.xMessageID = n;
SELECT setval('fxtb_messages_transacts_xmsgtransactid_seq', 10);
INSERT INTO fxtb_Xmit_Attempts VALUES
  (1, 1, 3, 3, 42, 0, NULL, '+1 555 0301', '14400', '5550301'),
  (2, 1, 2, 2, 30, 0, NULL, '+1 555 0401', '9600', '5550401'),
  (3, 1, 1, 0, 12, 17, 'Line busy', '', '', '15550501');
INSERT INTO fxtb_Xmit_Attempts SELECT n - 1000, 1, 1, 1, 20, 0, NULL, '+1 555 ' || n, '9600', '555' || n FROM generate_series(1004, 1010) n;
INSERT INTO fxtb_Messages_Docs VALUES (1001, 3, 1, false), (1002, 4, 1, false), (1003, 5, 1, false);
INSERT INTO fxtb_Messages_Tracking VALUES (1001, 'TrackingKey', 'PO-4411');
INSERT INTO fxtb_messages_barcodes VALUES (1001, 1, 'ORD-4411', 'Code39');
