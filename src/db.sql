-- cdr 数据库和用户（与 App.config 的 MySqlConnStr 一致）；cdr 表由初始化脚本 Script/InitPython.py 创建
CREATE DATABASE IF NOT EXISTS belvalor;
CREATE USER IF NOT EXISTS 'belvalor'@'localhost' IDENTIFIED BY 'belvalor';
CREATE USER IF NOT EXISTS 'belvalor'@'127.0.0.1' IDENTIFIED BY 'belvalor';
GRANT ALL ON belvalor.* TO 'belvalor'@'localhost';
GRANT ALL ON belvalor.* TO 'belvalor'@'127.0.0.1';
