-- The page's tables (Ixlelin.Framework.UI): captions, toolbar buttons, field dependencies, custom fields.

-- ZZCAPTION: the caption of a label on a screen; UID_CODE '' is the global caption (messages, buttons).
CREATE TABLE ZZCAPTION (
    UID_CODE TEXT NOT NULL,
    LABEL_ID TEXT NOT NULL,
    CAPTION TEXT,
    PRIMARY KEY (UID_CODE, LABEL_ID)
);
-- UID02803A 销售订单
INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, CAPTION) VALUES
    ('UID02803A', 'lbl_UID02803A', '销售订单'),
    ('UID02803A', 'lbl_SO_NO', '销售单号'),
    ('UID02803A', 'lbl_ODTP_XREV', '销售方案版次'),
    ('UID02803A', 'lbl_ODTP_STATUS', '销售方案状态'),
    ('UID02803A', 'lbl_ODTP_CODE', '销售方案编号'),
    ('UID02803A', 'lbl_COMP_CODE', '公司'),
    ('UID02803A', 'lbl_SALES_CODE', '营销人员'),
    ('UID02803A', 'lbl_BPN_CODE', '客户'),
    ('UID02803A', 'lbl_BPN_NAME01', '客户名称'),
    ('UID02803A', 'lbl_CUS_TERM', '客户订单付款条件'),
    ('UID02803A', 'lbl_SO_REQ_DATE', '客户要求交期'),
    ('UID02803A', 'lbl_CCY_CODE', '币别'),
    ('UID02803A', 'lbl_PTERM_CODE', '价格条件'),
    ('UID02803A', 'lbl_CUS_ORD', '客户PO'),
    ('UID02803A', 'lbl_XCHG_RATE', '汇率'),
    ('UID02803A', 'lbl_DELY_CODE', '交运条件'),
    ('UID02803A', 'lbl_REGN_CODE', '国内外'),
    ('UID02803A', 'lbl_SVIA_CODE', '交运方式'),
    ('UID02803A', 'lbl_CUS_REFX', '客户内部单号'),
    ('UID02803A', 'lbl_ORG_CTRY', '原产地'),
    ('UID02803A', 'lbl_ORG_CERT', '产区证明'),
    ('UID02803A', 'lbl_DISCOUNT_RATE', '折扣率'),
    ('UID02803A', 'lbl_TAX_RATE', '税率'),
    ('UID02803A', 'lbl_SO_ODTP_RMKS', '订单备注'),
    ('UID02803A', 'lbl_USECURITY_CODE1', '启用管控代码1'),
    ('UID02803A', 'lbl_USECURITY_CODE2', '启用管控代码2'),
    ('UID02803A', 'lbl_USECURITY_CODE3', '启用管控代码3'),
    ('UID02803A', 'lbl_USECURITY_CODE4', '启用管控代码4'),
    ('UID02803A', 'lbl_USECURITY_CODE5', '启用管控代码5'),
    ('UID02803A', 'lbl_USECURITY_CODE6', '启用管控代码6'),
    ('UID02803A', 'lbl_USECURITY_RIGHT', '启用管控权限'),
    ('UID02803A', 'lbl_USTAGE_CODE', '单据流程阶段'),
    ('UID02803A', 'lbl_UZADD_DATE', '单据新增日期'),
    ('UID02803A', 'lbl_UZADD_USER', '单据新增子系统'),
    ('UID02803A', 'lbl_UZCHG_DATE', '单据异动日期'),
    ('UID02803A', 'lbl_UZCHG_USER', '单据异动子系统'),
    ('UID02803A', 'lbl_UXDIR_CODE', 'UXDIR_CODE'),
    ('UID02803A', 'lbl_XUID_CODE', '数据来源'),
    ('UID02803A', 'lbl_ZZLOOKUP_ANY_COLUMN', '任意栏位');
-- global: date title, messages, buttons, find
INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, CAPTION) VALUES
    ('', 'lbl_Date_Column_Title', '日期格式 yyyy-MM-dd'),
    ('', 'DataMiss', '必填'),
    ('', 'DataNotFd', '资料不存在'),
    ('', 'DataExist', '资料已存在'),
    ('', 'Posted', '已过账'),
    ('', 'DataEOF', '已是最后一笔'),
    ('', 'DataBOF', '已是第一笔'),
    ('', 'DataBlank', '无资料'),
    ('', 'NotAccessRight', '无查询权限'),
    ('', 'NotAddnewRight', '无新增权限'),
    ('', 'NotUpdateRight', '无修改权限'),
    ('', 'NotDeleteRight', '无删除权限'),
    ('', 'lbl_BTN_FIRST', '第一笔'),
    ('', 'lbl_BTN_PREV', '上一笔'),
    ('', 'lbl_BTN_NEXT', '下一笔'),
    ('', 'lbl_BTN_LAST', '最后一笔'),
    ('', 'lbl_BTN_ADD', '新增'),
    ('', 'lbl_BTN_EDIT', '修改'),
    ('', 'lbl_BTN_SAVEADD', '保存'),
    ('', 'lbl_BTN_SAVEUPD', '保存'),
    ('', 'lbl_BTN_DELETE', '删除'),
    ('', 'lbl_BTN_CANCEL', '取消'),
    ('', 'lbl_Find', '查询');

-- ZZBTNS: the buttons of a button set. A button posts EVENT_ARGS with EVENT_STATUS (the view status to enter);
-- it is enabled when the view status is one of VIEW_STATUS_CODE and, when DATA_STATUS_CODE is set, the
-- screen's data status is one of it (comma-separated).
CREATE TABLE ZZBTNS (
    BTNS_CODE TEXT NOT NULL,
    BTN_CODE TEXT NOT NULL,
    ORDINAL INTEGER NOT NULL DEFAULT 0,
    BTN_CLASS_CODE TEXT,
    LABEL_ID TEXT,
    EVENT_ARGS TEXT,
    EVENT_STATUS TEXT,
    VIEW_STATUS_CODE TEXT,
    DATA_STATUS_CODE TEXT,
    PRIMARY KEY (BTNS_CODE, BTN_CODE)
);
INSERT INTO ZZBTNS (BTNS_CODE, BTN_CODE, ORDINAL, BTN_CLASS_CODE, LABEL_ID, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODE, DATA_STATUS_CODE) VALUES
    ('BASIC', 'FIRST', 10, 'BASIC', 'lbl_BTN_FIRST', 'RETRIEVE;FIRST', 'VIEW', 'VIEW', ''),
    ('BASIC', 'PREV', 20, 'BASIC', 'lbl_BTN_PREV', 'RETRIEVE;PREV', 'VIEW', 'VIEW', ''),
    ('BASIC', 'NEXT', 30, 'BASIC', 'lbl_BTN_NEXT', 'RETRIEVE;NEXT', 'VIEW', 'VIEW', ''),
    ('BASIC', 'LAST', 40, 'BASIC', 'lbl_BTN_LAST', 'RETRIEVE;LAST', 'VIEW', 'VIEW', ''),
    ('BASIC', 'ADD', 50, 'BASIC', 'lbl_BTN_ADD', 'DEFAULT', 'ADDNEW', 'VIEW', ''),
    ('BASIC', 'EDIT', 60, 'BASIC', 'lbl_BTN_EDIT', 'RETRIEVE;EDIT', 'UPDATE', 'VIEW', 'Verified'),
    ('BASIC', 'SAVEADD', 70, 'BASIC', 'lbl_BTN_SAVEADD', 'ADDNEW', 'VIEW', 'ADDNEW', ''),
    ('BASIC', 'SAVEUPD', 80, 'BASIC', 'lbl_BTN_SAVEUPD', 'UPDATE', 'VIEW', 'UPDATE', ''),
    ('BASIC', 'DELETE', 90, 'BASIC', 'lbl_BTN_DELETE', 'DELETE', 'VIEW', 'VIEW', 'Verified'),
    ('BASIC', 'CANCEL', 100, 'BASIC', 'lbl_BTN_CANCEL', 'RETRIEVE;CANCEL', 'VIEW', 'ADDNEW,UPDATE', '');

-- ZZXDEPEND: a screen's field dependencies (ships empty).
CREATE TABLE ZZXDEPEND (
    UID_CODE TEXT NOT NULL,
    FIELD_NAME TEXT NOT NULL,
    DEPEND_NAME TEXT NOT NULL,
    PRIMARY KEY (UID_CODE, FIELD_NAME, DEPEND_NAME)
);

-- ZZCDF: a screen's custom fields (ships empty). CDF_TP_CODE: D date, L yes/no, N number, else text.
CREATE TABLE ZZCDF (
    UID_CODE TEXT NOT NULL,
    CDF_CODE TEXT NOT NULL,
    CDF_NAME01 TEXT,
    CDF_TP_CODE TEXT,
    CDF_LENGTH INTEGER,
    DECIMAL_POINT INTEGER,
    STATUS_CODE TEXT,
    COLUMN_NULLABLE TEXT,
    LABEL_ID TEXT,
    ORDINAL INTEGER,
    PRIMARY KEY (UID_CODE, CDF_CODE)
);
