-- What a fresh site needs: roles, menus, pick lists, one place and one administrator.
SET client_encoding = 'UTF8';

INSERT INTO roles (role_id, role_name) VALUES
    (1, 'Administrator'), (2, 'Country Manager'), (3, 'Region Manager'), (4, 'Location Manager'), (5, 'Executive');

INSERT INTO menus (menu_id, menu_parent_id, menu_name, page_url, sort_order) VALUES
    (1, NULL, 'HOME', '~/Admin/LandingPageAdmin.aspx', 10),
    (2, NULL, 'Reportees', '~/Manager/ChangeReportees.aspx', 20),
    (3, NULL, 'Reports', NULL, 30),
    (4, 3, 'Report A: Summary By Team', '~/Manager/TeamReport.aspx', 31),
    (5, 3, 'Report B: Summary by SalesPerson', '~/Manager/SalesPersonReport.aspx', 32),
    (6, 3, 'Report C: Summary by Day', '~/Manager/SummaryDayReport.aspx', 33),
    (7, NULL, 'Setup', NULL, 40),
    (8, 7, 'Customers', '~/Admin/Customer.aspx', 41),
    (9, 7, 'Users', '~/Admin/Users.aspx', 42),
    (10, 7, 'Targets', '~/Admin/Target.aspx', 43),
    (11, NULL, 'Executive_Home', '~/Executive/LandingPageExecutive.aspx', 5),
    (12, NULL, 'Daily_Sales_Report', '~/Executive/DSRReport.aspx', 6),
    (13, NULL, 'Change_password', '~/ChangePassword.aspx', 90);

INSERT INTO role_menus (role_id, menu_id)
SELECT r, m FROM generate_series(1, 4) r CROSS JOIN unnest(ARRAY[1, 2, 3, 4, 5, 6, 13]) m
UNION ALL SELECT 1, m FROM unnest(ARRAY[7, 8, 9, 10]) m
UNION ALL SELECT 5, m FROM unnest(ARRAY[11, 12, 13]) m;

INSERT INTO parameter_details (parameter_det_id, parameter_type, description, description_bl) VALUES
    (1, 'BUSINESS_TYPE', 'Retail', 'تجزئة'),
    (2, 'BUSINESS_TYPE', 'Wholesale', 'جملة'),
    (3, 'BUSINESS_TYPE', 'Distributor', 'موزع'),
    (6, 'CUSTOMER_TYPE', 'Supermarket', 'سوبرماركت'),
    (7, 'CUSTOMER_TYPE', 'Grocery', 'بقالة'),
    (8, 'CUSTOMER_TYPE', 'Pharmacy', 'صيدلية'),
    (11, 'CUSTOMER_GROUP', 'Group A', 'المجموعة أ'),
    (12, 'CUSTOMER_GROUP', 'Group B', 'المجموعة ب'),
    (16, 'SALES_CHANNEL', 'Modern Trade', 'التجارة الحديثة'),
    (17, 'SALES_CHANNEL', 'Traditional Trade', 'التجارة التقليدية'),
    (21, 'SHIFT', 'Single Shift', 'وردية واحدة'),
    (22, 'SHIFT', 'Split Shift', 'وردية مقسمة'),
    (26, 'LANGUAGE', 'English', 'الإنجليزية'),
    (27, 'LANGUAGE', 'Arabic', 'العربية'),
    (31, 'VISIT_OBJECTIVE', 'Sales Call', 'زيارة بيع'),
    (32, 'VISIT_OBJECTIVE', 'Collection', 'تحصيل'),
    (33, 'VISIT_OBJECTIVE', 'Merchandising', 'ترويج'),
    (34, 'VISIT_OBJECTIVE', 'Complaint Follow-up', 'متابعة شكوى');
SELECT setval('parameter_details_parameter_det_id_seq', 100);

INSERT INTO countries (country_id, country_name) VALUES (1, 'United Arab Emirates');
INSERT INTO regions (region_id, region_name, country_id) VALUES (1, 'Dubai Region', 1);
INSERT INTO locations (location_id, location_name, location_name_bl, region_id) VALUES (1, 'Dubai', 'دبي', 1);

INSERT INTO site_users (name, email, password, role_id, location_id, language_id, employee_code, status)
VALUES ('Administrator', 'admin@example.com', 'Admin@123', 1, 1, 26, 'ADMIN', TRUE);

SELECT setval('roles_role_id_seq', 5), setval('menus_menu_id_seq', 13),
       setval('countries_country_id_seq', 1), setval('regions_region_id_seq', 1), setval('locations_location_id_seq', 1);
