-- MySQL table of the phone bindings (DbHelperMySQL.Connect_CMStr): WLTManage binding list, save and delete.
CREATE TABLE IF NOT EXISTS user_binding_mobile (
    userid VARCHAR(64) NOT NULL PRIMARY KEY,
    guid VARCHAR(64) NOT NULL,
    typeid VARCHAR(32) NULL,
    dbname VARCHAR(128) NULL,
    bindtime DATETIME NOT NULL
);
