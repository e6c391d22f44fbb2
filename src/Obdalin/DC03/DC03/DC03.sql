-- DC03 前排排序检验: tables and procedure P_DC03 on the plant database.
CREATE TABLE IF NOT EXISTS dc03_part (
  part_no VARCHAR(40) NOT NULL PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS dc03_pallet (
  pallet_no VARCHAR(40) NOT NULL PRIMARY KEY,
  capacity INT NOT NULL,
  qty INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS dc03_car (
  seq INT NOT NULL PRIMARY KEY,
  car_no VARCHAR(40) NOT NULL,
  part_no VARCHAR(40) NOT NULL,
  el_sno VARCHAR(60) NULL
);

DROP PROCEDURE IF EXISTS P_DC03;
DELIMITER //
CREATE PROCEDURE P_DC03(IN el_sno VARCHAR(60), OUT result VARCHAR(2))
BEGIN
  DECLARE v_pallet VARCHAR(40);
  DECLARE v_seq INT;
  DECLARE v_part VARCHAR(40);

  SET v_pallet = (SELECT MIN(p.pallet_no) FROM dc03_pallet p WHERE p.qty < p.capacity);
  SET v_seq = (SELECT MIN(c.seq) FROM dc03_car c WHERE c.el_sno IS NULL);
  SET v_part = (SELECT c.part_no FROM dc03_car c WHERE c.seq = v_seq);

  IF NOT EXISTS (SELECT 1 FROM dc03_part t WHERE LEFT(el_sno, LENGTH(t.part_no)) = t.part_no) THEN
    SET result = '1';  -- 条码扫描错误
  ELSEIF v_pallet IS NULL THEN
    SET result = '2';  -- 无托盘信息
  ELSEIF v_seq IS NULL THEN
    SET result = '3';  -- 当前无扫描车号信息
  ELSEIF LEFT(el_sno, LENGTH(v_part)) <> v_part THEN
    SET result = '4';  -- 总成排序错误
  ELSE
    UPDATE dc03_car c SET c.el_sno = el_sno WHERE c.seq = v_seq;
    UPDATE dc03_pallet p SET p.qty = p.qty + 1 WHERE p.pallet_no = v_pallet;
    SELECT IF(p.qty >= p.capacity, '6', '5') INTO result FROM dc03_pallet p WHERE p.pallet_no = v_pallet;
  END IF;
END//
DELIMITER ;
