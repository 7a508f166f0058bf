-- MySQL table of the phone bindings (DbHelperMySQL.Connect_CMStr): WLTManage binding list, save and delete.
-- One binding per user in each account set (dbname).
CREATE TABLE IF NOT EXISTS user_binding_mobile (
    userid VARCHAR(64) NOT NULL,
    guid VARCHAR(64) NOT NULL,
    typeid VARCHAR(32) NULL,
    dbname VARCHAR(128) NOT NULL,
    bindtime DATETIME NOT NULL,
    PRIMARY KEY (userid, dbname)
);
-- A table made with the key userid alone gets the key per account set.
ALTER TABLE user_binding_mobile MODIFY dbname VARCHAR(128) NOT NULL, DROP PRIMARY KEY, ADD PRIMARY KEY (userid, dbname);
