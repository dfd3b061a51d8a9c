-- Sales reporting schema (PostgreSQL 15). Run once on an empty database, before seed.sql.

CREATE TABLE countries (
    country_id   SERIAL PRIMARY KEY,
    country_name VARCHAR(100) NOT NULL
);

CREATE TABLE regions (
    region_id   SERIAL PRIMARY KEY,
    region_name VARCHAR(100) NOT NULL,
    country_id  INT NOT NULL REFERENCES countries
);

CREATE TABLE locations (
    location_id      SERIAL PRIMARY KEY,
    location_name    VARCHAR(100) NOT NULL,
    location_name_bl VARCHAR(100),
    region_id        INT NOT NULL REFERENCES regions
);

CREATE TABLE roles (
    role_id   SERIAL PRIMARY KEY,
    role_name VARCHAR(50) NOT NULL
);

-- Every pick list, told apart by parameter_type: BUSINESS_TYPE, CUSTOMER_TYPE, CUSTOMER_GROUP,
-- SALES_CHANNEL, SHIFT, VISIT_OBJECTIVE, LANGUAGE. The second language must keep id 27.
CREATE TABLE parameter_details (
    parameter_det_id SERIAL PRIMARY KEY,
    parameter_type   VARCHAR(30) NOT NULL,
    description      VARCHAR(100) NOT NULL,
    description_bl   VARCHAR(100)
);

-- email is the login; password is kept as given (the site mails it back to the user).
CREATE TABLE site_users (
    site_user_id  SERIAL PRIMARY KEY,
    name          VARCHAR(100) NOT NULL,
    email         VARCHAR(150) NOT NULL,
    password      VARCHAR(100) NOT NULL,
    role_id       INT NOT NULL REFERENCES roles,
    location_id   INT NOT NULL REFERENCES locations,
    language_id   INT REFERENCES parameter_details,
    employee_code VARCHAR(50),
    status        BOOLEAN NOT NULL DEFAULT TRUE
);
CREATE UNIQUE INDEX site_users_email_key ON site_users (lower(email));

-- A manager's direct reportees (the next role down); executives are role 5.
CREATE TABLE manager_executives (
    manager_id   INT NOT NULL REFERENCES site_users,
    executive_id INT NOT NULL REFERENCES site_users,
    PRIMARY KEY (manager_id, executive_id)
);

-- menu_name is a key of the Res resources.
CREATE TABLE menus (
    menu_id        SERIAL PRIMARY KEY,
    menu_parent_id INT REFERENCES menus,
    menu_name      VARCHAR(100) NOT NULL,
    page_url       VARCHAR(200),
    sort_order     INT NOT NULL DEFAULT 0
);

CREATE TABLE role_menus (
    role_id INT NOT NULL REFERENCES roles,
    menu_id INT NOT NULL REFERENCES menus,
    PRIMARY KEY (role_id, menu_id)
);

CREATE TABLE customers (
    customer_id      SERIAL PRIMARY KEY,
    customer_code    VARCHAR(50),
    customer_name    VARCHAR(200) NOT NULL,
    customer_name_bl VARCHAR(200),
    business_type    INT REFERENCES parameter_details,
    customer_type    INT REFERENCES parameter_details,
    customer_group   INT REFERENCES parameter_details,
    sales_channel    INT REFERENCES parameter_details,
    location_id      INT NOT NULL REFERENCES locations,
    key_account      BOOLEAN NOT NULL DEFAULT FALSE,
    status           BOOLEAN NOT NULL DEFAULT TRUE,
    created_by       INT REFERENCES site_users,
    updated_by       INT REFERENCES site_users,
    updated_on       TIMESTAMP NOT NULL DEFAULT now()
);

CREATE TABLE contacts (
    contact_id      SERIAL PRIMARY KEY,
    customer_id     INT NOT NULL REFERENCES customers,
    contact_name    VARCHAR(200) NOT NULL,
    contact_name_bl VARCHAR(200),
    department      VARCHAR(100),
    department_bl   VARCHAR(100),
    mobile          VARCHAR(50),
    status          BOOLEAN NOT NULL DEFAULT TRUE
);

-- One header per user and day: the day's office times; its visits hang under it.
CREATE TABLE dsr_headers (
    dsr_head_id      SERIAL PRIMARY KEY,
    site_user_id     INT NOT NULL REFERENCES site_users,
    dsr_date         DATE NOT NULL,
    shift            INT REFERENCES parameter_details,
    morning_time_in  TIME,
    morning_time_out TIME,
    evening_time_in  TIME,
    evening_time_out TIME,
    remarks          TEXT,
    UNIQUE (site_user_id, dsr_date)
);

CREATE TABLE visits (
    dsr_id              SERIAL PRIMARY KEY,
    dsr_head_id         INT NOT NULL REFERENCES dsr_headers ON DELETE CASCADE,
    customer_id         INT NOT NULL REFERENCES customers,
    contact_id          INT REFERENCES contacts,
    objective           INT REFERENCES parameter_details,
    time_in             TIME,
    time_out            TIME,
    time_w_merchandiser INT NOT NULL DEFAULT 0,
    collection          INT NOT NULL DEFAULT 0,
    secondary_sales     INT NOT NULL DEFAULT 0,
    sales_lpo_received  INT NOT NULL DEFAULT 0,
    discount            INT NOT NULL DEFAULT 0,
    sales_return        INT NOT NULL DEFAULT 0,
    remarks             TEXT,
    updated_by          INT REFERENCES site_users,
    updated_on          TIMESTAMP NOT NULL DEFAULT now()
);
CREATE INDEX visits_dsr_head_id_idx ON visits (dsr_head_id);

-- A day a user was absent (on_leave false) or on leave (true); no row means present.
CREATE TABLE absences (
    absence_id   SERIAL PRIMARY KEY,
    site_user_id INT NOT NULL REFERENCES site_users,
    absent_date  DATE NOT NULL,
    on_leave     BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE (site_user_id, absent_date)
);

-- Monthly targets of an executive; sales is compared with the visits' sales_lpo_received.
CREATE TABLE targets (
    target_id       SERIAL PRIMARY KEY,
    site_user_id    INT NOT NULL REFERENCES site_users,
    year            INT NOT NULL,
    month           INT NOT NULL CHECK (month BETWEEN 1 AND 12),
    sales           INT,
    secondary_sales INT,
    collection      INT,
    UNIQUE (site_user_id, year, month)
);
