-- Stand-in for the vendor's MySQL server: the schema of the databases that src/ reads and writes
-- online, loaded into MariaDB by stubs/mariadb.sh.
-- pos_admin is the licence server. It holds no account, and nothing adds one, so every activation
-- is refused. pos_company is one company's database, the name a local account's `database` names.

CREATE DATABASE IF NOT EXISTS pos_admin;
CREATE DATABASE IF NOT EXISTS pos_company;

CREATE TABLE IF NOT EXISTS pos_admin.user (
  id INT AUTO_INCREMENT PRIMARY KEY,
  user_hash VARCHAR(64),
  user_firstName VARCHAR(64),
  user_lastName VARCHAR(64),
  user_password VARCHAR(64),
  user_level VARCHAR(8),
  user_company_type VARCHAR(8),
  user_database VARCHAR(64),
  user_expire_date VARCHAR(32),
  user_active INT DEFAULT 0,
  user_device_identity VARCHAR(1024)
);

CREATE TABLE IF NOT EXISTS pos_admin.user_system_active (
  id INT AUTO_INCREMENT PRIMARY KEY,
  user_system_actived VARCHAR(64),
  user_system_active_time VARCHAR(32),
  user_system_active_device_identity VARCHAR(64)
);

USE pos_company;

CREATE TABLE IF NOT EXISTS staff (
  id INT AUTO_INCREMENT PRIMARY KEY,
  staff_firstname VARCHAR(64),
  staff_lastname VARCHAR(64),
  staff_password VARCHAR(64),
  staff_level VARCHAR(8),
  staff_active INT DEFAULT 1
);

CREATE TABLE IF NOT EXISTS setting (
  id INT AUTO_INCREMENT PRIMARY KEY,
  setting_supplier VARCHAR(64),
  setting_department VARCHAR(64),
  setting_class VARCHAR(64),
  setting_unit VARCHAR(64),
  setting_active INT DEFAULT 1
);

CREATE TABLE IF NOT EXISTS setting_discount (
  id INT AUTO_INCREMENT PRIMARY KEY,
  setting_discount_department VARCHAR(64),
  setting_discount_class VARCHAR(64),
  setting_discount_amount INT,
  setting_discount DOUBLE,
  setting_discount_type INT
);

CREATE TABLE IF NOT EXISTS setting_printer (
  id INT AUTO_INCREMENT PRIMARY KEY,
  setting_printer_receipt VARCHAR(64),
  setting_printer_paper VARCHAR(64),
  setting_printer_barcode VARCHAR(64),
  setting_printer_receipt_title VARCHAR(128),
  setting_printer_receipt_address VARCHAR(128),
  setting_printer_receipt_address2 VARCHAR(128),
  setting_printer_receipt_phone VARCHAR(32)
);

CREATE TABLE IF NOT EXISTS setting_tax (
  id INT AUTO_INCREMENT PRIMARY KEY,
  pst DOUBLE,
  gst DOUBLE,
  lct DOUBLE,
  glct DOUBLE,
  hst DOUBLE
);

-- Row id=1 holds the "1"/"0" flags that tell a till which parts to download again.
CREATE TABLE IF NOT EXISTS setting_sync (
  id INT AUTO_INCREMENT PRIMARY KEY,
  staff VARCHAR(1) DEFAULT '0',
  location VARCHAR(1) DEFAULT '0',
  setting VARCHAR(1) DEFAULT '0',
  discount VARCHAR(1) DEFAULT '0',
  printer VARCHAR(1) DEFAULT '0',
  product VARCHAR(1) DEFAULT '0',
  sale_info VARCHAR(1) DEFAULT '0',
  auto_sync VARCHAR(1) DEFAULT '0',
  auto_sync_time VARCHAR(5) DEFAULT '23:00',
  sale_info_sync_date VARCHAR(10),
  cash_out_date VARCHAR(10),
  device_identity VARCHAR(64)
);
INSERT IGNORE INTO setting_sync (id) VALUES (1);

CREATE TABLE IF NOT EXISTS setting_sync_temp (
  id INT AUTO_INCREMENT PRIMARY KEY,
  staff VARCHAR(1),
  location VARCHAR(1),
  setting VARCHAR(1),
  discount VARCHAR(1),
  printer VARCHAR(1),
  product VARCHAR(1),
  sale_info VARCHAR(1),
  auto_sync VARCHAR(1),
  time VARCHAR(32),
  helper VARCHAR(64),
  device_identity VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS setting_store_device (
  id INT AUTO_INCREMENT PRIMARY KEY,
  device_mac_add VARCHAR(64),
  device_helper VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS product (
  id INT AUTO_INCREMENT PRIMARY KEY,
  product_barcode_one VARCHAR(32),
  product_barcode_two VARCHAR(32),
  product_description VARCHAR(128),
  product_image_path VARCHAR(255),
  product_supplier VARCHAR(64),
  product_department1 VARCHAR(64),
  product_class1 VARCHAR(64),
  product_units INT,
  product_unit VARCHAR(32),
  product_gst_check VARCHAR(1),
  product_pst_check VARCHAR(1),
  product_lct_check VARCHAR(1),
  product_bottl_dep DOUBLE DEFAULT 0,
  product_env DOUBLE DEFAULT 0,
  product_quick_sale VARCHAR(1) DEFAULT '0',
  product_sale_price DOUBLE,
  product_wholesale_price DOUBLE,
  product_active INT DEFAULT 1
);

CREATE TABLE IF NOT EXISTS res_location (
  id INT AUTO_INCREMENT PRIMARY KEY,
  location_name VARCHAR(64),
  location_table INT,
  location_active INT DEFAULT 1
);

CREATE TABLE IF NOT EXISTS res_menu (
  id INT AUTO_INCREMENT PRIMARY KEY,
  res_menu_name VARCHAR(64),
  res_menu_list_number INT,
  res_menu_active INT DEFAULT 1
);

CREATE TABLE IF NOT EXISTS res_product (
  id INT AUTO_INCREMENT PRIMARY KEY,
  product_name VARCHAR(128),
  product_supplier VARCHAR(64),
  product_class VARCHAR(64),
  product_department VARCHAR(64),
  product_menu VARCHAR(64),
  pst_check VARCHAR(1),
  gst_check VARCHAR(1),
  lct_check VARCHAR(1),
  glct_check VARCHAR(1),
  price_mon DOUBLE,
  price_tue DOUBLE,
  price_wed DOUBLE,
  price_thu DOUBLE,
  price_fri DOUBLE,
  price_sat DOUBLE,
  price_sun DOUBLE,
  product_type VARCHAR(32),
  product_active INT DEFAULT 1
);

-- Tables and quick orders claimed by the restaurant screens; status 1 is open.
CREATE TABLE IF NOT EXISTS res_table (
  id INT AUTO_INCREMENT PRIMARY KEY,
  location_id VARCHAR(16),
  table_id VARCHAR(16),
  quick_sale INT,
  status VARCHAR(1),
  device_identity VARCHAR(64),
  helper VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS sale_info (
  id INT AUTO_INCREMENT PRIMARY KEY,
  sale_info_invoice VARCHAR(16),
  sale_info_cash DOUBLE,
  sale_info_cc DOUBLE,
  sale_info_cash_change DOUBLE,
  sale_info_redeem_lotto DOUBLE,
  sale_info_pur_lotto DOUBLE,
  sale_info_subtotal DOUBLE,
  sale_info_gst DOUBLE,
  sale_info_pst DOUBLE,
  sale_info_env DOUBLE,
  sale_info_dep DOUBLE,
  sale_info_total DOUBLE,
  sale_info_round_total DOUBLE,
  sale_info_saved DOUBLE,
  sale_info_time DATETIME,
  sale_info_return_to_company VARCHAR(1),
  sale_info_device_identity VARCHAR(64),
  sale_info_staff_id VARCHAR(16),
  helper VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS sale_product (
  id INT AUTO_INCREMENT PRIMARY KEY,
  sale_product_id VARCHAR(16),
  sale_product_barcode VARCHAR(32),
  sale_product_description VARCHAR(128),
  sale_product_amount VARCHAR(16),
  sale_product_price DOUBLE,
  sale_product_invoice VARCHAR(16),
  sale_product_time DATETIME,
  sale_product_return_to_company VARCHAR(1),
  sale_product_device_identity VARCHAR(64),
  helper VARCHAR(64)
);

-- The password is the one internet.cs names.
CREATE USER IF NOT EXISTS 'pos_user'@'localhost' IDENTIFIED BY 'YOUR_DB_PASSWORD';
CREATE USER IF NOT EXISTS 'pos_user'@'127.0.0.1' IDENTIFIED BY 'YOUR_DB_PASSWORD';
GRANT SELECT, INSERT, UPDATE ON pos_admin.* TO 'pos_user'@'localhost', 'pos_user'@'127.0.0.1';
GRANT ALL ON pos_company.* TO 'pos_user'@'localhost', 'pos_user'@'127.0.0.1';
FLUSH PRIVILEGES;
