-- Sample rows: sign in as admin/admin123 (all distributors) or user/user123 (some distributors).
INSERT INTO rinds.i_tbl_user VALUES
  ('admin', 'admin123', 'admin', 'U001', 'Abdul Karim', 'BD', 'ALL', 'Sales Manager', '1', 'Y'),
  ('user', 'user123', 'user', 'U002', 'Nasir Ahmed', 'BD', 'DIST', 'Area Officer', '1', 'Y');

INSERT INTO indiasales.i_tbl_ss VALUES ('SS01', 'Rupa Traders'), ('SS02', 'Mita Stores'), ('SS03', 'Bina Agency');
INSERT INTO rinds.i_tbl_dist VALUES ('D001', 'Alam Enterprise', 'SS01'), ('D002', 'Bhai Bhai Store', 'SS02'), ('D003', 'City Traders', 'SS03');
INSERT INTO rinds.i_tbl_permsn VALUES ('U002', 'D001'), ('U002', 'D002');
INSERT INTO rinds.i_tbl_item_master VALUES ('I001', 'Bath Soap'), ('I002', 'Shampoo'), ('I003', 'Toothpaste');
INSERT INTO rinds.i_tbl_stk VALUES ('DR', 'D001', 'I001', 50, 10.00), ('DR', 'D001', 'I002', 20, 25.00), ('DR', 'D002', 'I001', 30, 10.00);

INSERT INTO sybeto.i_tbl_dist VALUES ('D101', 'Delta Distribution'), ('D102', 'Eastern Supply'), ('D103', 'Fair Deal');
INSERT INTO sybeto.i_tbl_permsn VALUES ('U002', 'D101'), ('U002', 'D102');
INSERT INTO sybeto.i_tbl_item_master VALUES ('I001', 'Bath Soap'), ('I002', 'Shampoo'), ('I003', 'Toothpaste');
INSERT INTO sybeto.i_tbl_stk VALUES ('DR', 'D101', 'I001', 10, 5.00);

INSERT INTO sydetix_link.distributor_type VALUES ('T1', 'Dealer'), ('T2', 'Super Dealer');
INSERT INTO sydetix_link.tlb_dirg VALUES ('R1', 'Dhaka'), ('R2', 'Chittagong');
INSERT INTO sydetix_link.sales_zone VALUES ('Z1', 'Dhaka North'), ('Z2', 'Chittagong South');
INSERT INTO sydetix_link.t_digr VALUES ('G1', 'Group A'), ('G2', 'Group B');
INSERT INTO sydetix_link.distributor_master VALUES
  ('DS001', 'Alam Enterprise', 'House 12', 'Road 5', 'Mirpur', 'Dhaka', 'T1', 'Z1', 'R1', 'G1', 'N'),
  ('DS002', 'Bhai Bhai Store', 'Shop 3', 'Station Road', 'Agrabad', 'Chittagong', 'T2', 'Z2', 'R2', 'G2', 'N'),
  ('DS003', 'City Traders', 'Plot 7', 'Main Road', 'Uttara', 'Dhaka', 'T1', 'Z1', 'R1', 'G2', 'Y');
INSERT INTO sydetix_link.distributor_contacts VALUES
  ('DS001', 101, '01711000101'), ('DS001', 103, '01811000103'),
  ('DS002', 103, '01822000103'), ('DS002', 101, '01722000101'),
  ('DS003', 101, '01733000101'), ('DS003', 103, '01833000103');

INSERT INTO hrm.t_aemp VALUES
  ('1', 'E1001', 'Rahim Uddin', 'Sales Representative', '2019-02-28', 'B+'),
  ('2', 'E1002', 'Karim Hossain', 'Sales Representative', '2021-06-15', NULL);
INSERT INTO hrm.t_heed VALUES ('1', '1', 'HSC'), ('2', '1', 'BBA'), ('3', '2', 'SSC');

INSERT INTO srudt.t_rgn VALUES ('R1', 'Dhaka'), ('R2', 'Chittagong');
INSERT INTO srudt.t_zone VALUES ('Z1', 'Dhaka North', 'R1'), ('Z2', 'Dhaka South', 'R1'), ('Z3', 'Chittagong City', 'R2');
INSERT INTO srudt.t_base VALUES ('B1', 'Mirpur', 'Z1'), ('B2', 'Uttara', 'Z1'), ('B3', 'Motijheel', 'Z2'), ('B4', 'Agrabad', 'Z3');
INSERT INTO srudt.t_group VALUES ('G1', 'Group A'), ('G2', 'Group B');
INSERT INTO srudt.t_dist VALUES ('DT1', 'Dhaka'), ('DT2', 'Gazipur');
INSERT INTO srudt.t_thana VALUES ('TH1', 'Mirpur', 'DT1'), ('TH2', 'Savar', 'DT1'), ('TH3', 'Tongi', 'DT2');
INSERT INTO srudt.t_sr_contactno VALUES ('G1', 'B1', '01911000001'), ('G2', 'B2', '01911000002');
