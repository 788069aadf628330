-- Dialer (001_CysaNor/src/Dialer): what DialerBase and DialerTest read through
-- IModelProxy.GetFromSQL, in the column names the code uses.
--   VW_CRM_ATTEND_GROUP_DS  queues ("attend groups") each user may log into, per project
--                           (DialerBase.GetDataTableAttendGroupQueueList, GetDeSipServerByIdUserAndIdProject)
--   ATTRIBUTE_LOCAL         one row; DIALER_STATE is the agent state code the dialer polls
--                           (DialerTest.VerifyIfUpdateLastNmAgentState)
--   TELEPHONY_STATE         names of agent and call state codes (DialerBase.DataTableTelephonyState)
--   CRM_PAUSE               pause reasons the agent picks from (DialerBase.DataTablePause)
-- Loaded by every run of the database setup: each statement can run again.

CREATE TABLE IF NOT EXISTS CRM_ATTEND_GROUP (
    ID_ATTEND_GROUP    INT          NOT NULL AUTO_INCREMENT,
    ID_PROJECT         INT          NOT NULL,
    CODE_ATTEND_GROUP  VARCHAR(20)  NOT NULL,
    NM_ATTEND_GROUP    VARCHAR(100) NOT NULL,
    IS_INBOUND         TINYINT(1)   NOT NULL DEFAULT 0,
    CODE_ACCOUNT       VARCHAR(20)  NULL,
    IS_PRIORITY        TINYINT(1)   NOT NULL DEFAULT 0,
    DE_SIP_SERVER      VARCHAR(100) NULL,
    PRIMARY KEY (ID_ATTEND_GROUP)
);

CREATE TABLE IF NOT EXISTS CRM_ATTEND_GROUP_USER (
    ID_ATTEND_GROUP_USER INT NOT NULL AUTO_INCREMENT,
    ID_ATTEND_GROUP      INT NOT NULL,
    ID_USER              INT NOT NULL,
    PRIMARY KEY (ID_ATTEND_GROUP_USER),
    KEY IX_CRM_ATTEND_GROUP_USER_USER (ID_USER),
    CONSTRAINT FK_CRM_ATTEND_GROUP_USER_GROUP FOREIGN KEY (ID_ATTEND_GROUP)
        REFERENCES CRM_ATTEND_GROUP (ID_ATTEND_GROUP) ON DELETE CASCADE
);

-- One row per queue a user is assigned to; the newest assignment has the highest
-- ID_ATTEND_GROUP_USER. The display name is "<code> - <name>".
CREATE OR REPLACE VIEW VW_CRM_ATTEND_GROUP_DS AS
SELECT agu.ID_ATTEND_GROUP_USER,
       agu.ID_USER,
       ag.ID_PROJECT,
       ag.IS_INBOUND,
       ag.ID_ATTEND_GROUP,
       ag.CODE_ATTEND_GROUP,
       CONCAT(ag.CODE_ATTEND_GROUP, ' - ', ag.NM_ATTEND_GROUP) AS NM_ATTEND_GROUP_TO_DISPLAY,
       ag.CODE_ACCOUNT,
       ag.IS_PRIORITY,
       ag.DE_SIP_SERVER
  FROM CRM_ATTEND_GROUP_USER agu
  JOIN CRM_ATTEND_GROUP ag ON ag.ID_ATTEND_GROUP = agu.ID_ATTEND_GROUP;

CREATE TABLE IF NOT EXISTS ATTRIBUTE_LOCAL (
    ID_ATTRIBUTE_LOCAL INT         NOT NULL,
    DIALER_STATE       VARCHAR(20) NOT NULL,
    PRIMARY KEY (ID_ATTRIBUTE_LOCAL)
);
INSERT IGNORE INTO ATTRIBUTE_LOCAL (ID_ATTRIBUTE_LOCAL, DIALER_STATE) VALUES (1, '1');

-- Agent states 1-4 (DialerTest counts after-call work from state 2) and call states from 10000
-- (10000 shows as no call state). MUST_SHOW_POPUP shows DE_MESSAGE_STATE for 5 seconds.
CREATE TABLE IF NOT EXISTS TELEPHONY_STATE (
    CODE_TELEPHONY_STATE VARCHAR(20)  NOT NULL,
    NM_TELEPHONY_STATE   VARCHAR(100) NOT NULL,
    MUST_SHOW_POPUP      TINYINT(1)   NOT NULL DEFAULT 0,
    DE_MESSAGE_STATE     VARCHAR(200) NULL,
    PRIMARY KEY (CODE_TELEPHONY_STATE)
);
INSERT IGNORE INTO TELEPHONY_STATE (CODE_TELEPHONY_STATE, NM_TELEPHONY_STATE, MUST_SHOW_POPUP, DE_MESSAGE_STATE) VALUES
    ('1', 'Disponível', 0, NULL),
    ('2', 'Pós-atendimento', 0, NULL),
    ('3', 'Em pausa', 0, NULL),
    ('4', 'Em atendimento', 0, NULL),
    ('10000', 'Livre', 0, NULL),
    ('10001', 'Chamando', 0, NULL),
    ('10002', 'Em linha', 0, NULL),
    ('10003', 'Ocupado', 1, 'O número chamado está ocupado.');

CREATE TABLE IF NOT EXISTS CRM_PAUSE (
    ID_PAUSE               INT          NOT NULL,
    CODE_PAUSE_INTEGRATION VARCHAR(20)  NOT NULL,
    NM_PAUSE               VARCHAR(100) NOT NULL,
    ID_STATUS_CRM          INT          NOT NULL,
    PRIMARY KEY (ID_PAUSE)
);
INSERT IGNORE INTO CRM_PAUSE (ID_PAUSE, CODE_PAUSE_INTEGRATION, NM_PAUSE, ID_STATUS_CRM) VALUES
    (1, 'P01', 'Lanche', 31),
    (2, 'P02', 'Banheiro', 32),
    (3, 'P03', 'Treinamento', 33);
